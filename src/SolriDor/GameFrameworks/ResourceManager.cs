/*
 * Loads sprites and other Unity objects by path or label through Addressables and caches them in
 * static dictionaries keyed by the requested path. Single-object loads check the cache first, then
 * the mods lookup, then Addressables. Sprites and other objects use separate caches, and GetAsset
 * refuses the Sprite type. GetLocSprite builds a language-suffixed name, falls back to the plain
 * name, and keeps its own per-instance cache that is reset when the language changes. The release
 * methods call Addressables.Release on cached entries and drop them; NoResRelease holds some of
 * these releases back, and names queued by the Register methods are released together by
 * ReleaseAllObjectsBeforeGC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace SolriDor.GameFrameworks
{
    public class ResourceManager : GTSingleton<ResourceManager>
    {
        /// <summary>
        /// When true, ReleaseSprite and ReleaseAssetWithoutCache do nothing, and ReleaseAsset skips
        /// paths ending in .prefab, .overrideController, .png, .mp3, .controller or .shader;
        /// ReleaseAllAssets clears it only for its own loop.
        /// </summary>
        public static bool NoResRelease = false;
        /// <summary>
        /// Keyed by the exact name passed in, so a localized lookup is cached under its suffixed
        /// name, not the name given to GetLocSprite.
        /// </summary>
        private static Dictionary<string, Sprite> m_dicSprite = new Dictionary<string, Sprite>();
        /// <summary>
        /// Filled by GetAsset (mods hits always, Addressables hits only when cacheAsset is true)
        /// and by GetAssetAsync; SetAssetOverride replaces existing values here.
        /// </summary>
        private static Dictionary<string, UnityEngine.Object> m_dicAssets = new Dictionary<string, UnityEngine.Object>();
        /// <summary>
        /// HashSets, so a name registered several times is released once per
        /// ReleaseAllObjectsBeforeGC.
        /// </summary>
        private static HashSet<string> m_spritesNeedRelease = new HashSet<string>();
        private static HashSet<string> m_assetsNeedRelease = new HashSet<string>();

        /// <summary>
        /// Maps the unsuffixed name given to GetLocSprite to whatever it resolved, including null,
        /// so a failed lookup is not retried until the language changes or the entry is released.
        /// </summary>
        Dictionary<string, Sprite> locSpritesDict = new Dictionary<string, Sprite>();
        /// <summary>
        /// Because the cache starts empty, a first call with ChineseSimplified only skips the clear
        /// and changes nothing else.
        /// </summary>
        SystemLanguage lastLanguage = SystemLanguage.ChineseSimplified;


        /// <summary>
        /// Returns dicAtlas straight away, still unfilled; entries arrive when the load completes,
        /// keyed by object name, with a later object of the same name overwriting an earlier one.
        /// </summary>
        public Dictionary<string, T> GetAllDataByLabel<T>(Dictionary<string, T> dicAtlas, List<string> labelOrPath,
            Addressables.MergeMode ModeType) where T : UnityEngine.Object
        {
            AsyncOperationHandle<IList<T>> handle =
                Addressables.LoadAssetsAsync<T>(labelOrPath, null, ModeType);
            handle.Completed += (_handle) =>
            {
                if (_handle.Result == null)
                    return;
                for (int i = 0; i < _handle.Result.Count; i++)
                {
                    dicAtlas[_handle.Result[i].name] = _handle.Result[i];
                }
            };
            return dicAtlas;
        }

        /// <summary>
        /// callback receives each object as it loads, and AllComplatedCall receives the handle once
        /// at the end; Intersection mode yields only assets that match every key in labelOrPath.
        /// </summary>
        public void GetAssetsAsync<T>(List<string> labelOrPath, Action<T> callback = null,
            Action<AsyncOperationHandle<IList<T>>> AllComplatedCall = null)
            where T : UnityEngine.Object
        {
            AsyncOperationHandle<IList<T>> handle =
                Addressables.LoadAssetsAsync<T>(labelOrPath, callback, Addressables.MergeMode.Intersection);
            handle.Completed += (_handle) =>
            {
                if (AllComplatedCall != null)
                {
                    AllComplatedCall(_handle);
                }
            };
        }

        #region Sprite

        /// <summary>
        /// Blocking lookup in order: sprite cache, mods, Addressables. An exception while waiting
        /// returns null and is logged only when bShowErr is set; a null result is returned
        /// uncached, with a warning if bWarningLog is set.
        /// </summary>
        public Sprite GetSprite(string fileName, bool bWarningLog = true, bool bShowErr = false)
        {
            try
            {
                if (m_dicSprite.ContainsKey(fileName))
                {
                    Sprite target = m_dicSprite[fileName];
                    
                    // Unity's null check is false for destroyed sprites, so a destroyed cached
                    // entry falls through to a fresh load instead of being returned.
                    if (target != null)
                    {
                        return target;
                    }
                }
                Sprite modSprite = EditorHelper.LoadGameAssetFromMods<Sprite>(fileName);
                if(modSprite!=null)
                {
                    m_dicSprite[fileName] = modSprite;
                    return modSprite;
                }
                
                
                AsyncOperationHandle<Sprite> bundleHandle = Addressables.LoadAssetAsync<Sprite>(fileName);
                try
                {
                    bundleHandle.WaitForCompletion();
                }
                catch 
                { if (bShowErr)
                    {
                        Debug.LogError("Addressables错误!找不到" );
                    }
                    return null;
                }
                
                
                if (bundleHandle.Result != null)
                {
                    // If the key already exists (a destroyed entry that got past the check above),
                    // it is left as it is; the fresh sprite is returned but not cached, so later
                    // calls load again.
                    if (!m_dicSprite.ContainsKey(fileName))
                    {
                        m_dicSprite.Add(fileName, bundleHandle.Result);
                    }
                }
                else
                {
                    if (bWarningLog)
                    {
                        Addressables.LogWarningFormat("GetSprite Result==null path:{0}", fileName);
                    }
                }
                return bundleHandle.Result;
            }
            catch (Exception ex)
            {
                Addressables.LogWarningFormat("GetSprite Error path:{0} message:{1}", fileName, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Example: "ui/icon.png" with English looks up "ui/icon_en.png", and "ui/icon" with
        /// ChineseTraditional looks up "ui/icon_tc"; other languages add no suffix, so a miss
        /// retries the same name.
        /// </summary>
        public Sprite GetLocSprite(string fileName, SystemLanguage language, bool bWarningLog = true, bool bShowErr = false,bool bAutoRelease=false)
        {
            if (lastLanguage != language)
            {
                locSpritesDict.Clear();
                lastLanguage = language;
            }
            if (locSpritesDict.TryGetValue(fileName, out var cachedSprite))
                return cachedSprite;

            StringBuilder sb = new StringBuilder();
            if (fileName.LastIndexOf(".png") >= 0)
            {
                // Drops the last four characters and puts the suffix before ".png" again.
                sb.Append(fileName.Substring(0, fileName.Length - 4));
                sb.Append(language == SystemLanguage.ChineseTraditional ? "_tc" : (language == SystemLanguage.English ? "_en" : ""));
                sb.Append(".png");
            }
            else
            {
                sb.Append(fileName);
                sb.Append(language == SystemLanguage.ChineseTraditional ? "_tc" : (language == SystemLanguage.English ? "_en" : ""));
            }

            Sprite sprite = GetSprite($"{sb}", bWarningLog, bShowErr);

            if (sprite == null)
            {
                Debug.LogError(string.Format("没有{0}的本地化图片：{1} ，将默认简体中文路径{2}", language, sb, fileName));
                sprite = GetSprite(fileName, bWarningLog, bShowErr);
            }
            // Caches under the caller's unsuffixed name even when both lookups returned null.
            locSpritesDict[fileName] = sprite;

            if(bAutoRelease)
            {
                // Registers the unsuffixed name, which is the locSpritesDict key, so ReleaseSprite
                // can later find the suffixed sprite-cache entry holding the same object.
                RegisterSpriteRelease(fileName);
            } 

            return sprite;
        }

        /// <summary>
        /// Loads every sprite at AtlasPath as one list and returns dicAtlas at once; the completion
        /// callback fills it with Add, so a name already present throws inside that callback.
        /// </summary>
        public Dictionary<string, Sprite> PreAtlasLoadAsync(Dictionary<string, Sprite> dicAtlas, string AtlasPath)
        {
            AsyncOperationHandle<IList<Sprite>> handle = Addressables.LoadAssetAsync<IList<Sprite>>(AtlasPath);
            handle.Completed += (_handle) =>
            {
                if (_handle.Result == null)
                    return;
                for (int i = 0; i < _handle.Result.Count; i++)
                {
                    dicAtlas.Add(_handle.Result[i].name, _handle.Result[i]);
                }
            };
            return dicAtlas;
        }

        /// <summary>
        /// Blocking form: dicAtlas is filled before return, and Add throws on a sprite name that is
        /// already present.
        /// </summary>
        public Dictionary<string, Sprite> PreAtlasLoad(Dictionary<string, Sprite> dicAtlas, string AtlasPath)
        {
            AsyncOperationHandle<IList<Sprite>> handle = Addressables.LoadAssetAsync<IList<Sprite>>(AtlasPath);
            handle.WaitForCompletion();
            for (int i = 0; i < handle.Result.Count; i++)
            {
                dicAtlas.Add(handle.Result[i].name, handle.Result[i]);
            }
            return dicAtlas;
        }

        public Dictionary<string, Sprite> PreAtlasLoad(Dictionary<string, Sprite> dicAtlas, string AtlasPath,
            string SpriteName)
        {
            AsyncOperationHandle<IList<Sprite>> handle = Addressables.LoadAssetAsync<IList<Sprite>>(AtlasPath);
            handle.WaitForCompletion();
            for (int i = 0; i < handle.Result.Count; i++)
            {
                // Substring match: "run" keeps both "run_01" and "player_run".
                if (handle.Result[i].name.Contains(SpriteName))
                    dicAtlas.Add(handle.Result[i].name, handle.Result[i]);
            }

            return dicAtlas;
        }

        /// <summary>
        /// Loads and filters like the overload above, but into a fresh dictionary that is not
        /// cached, then returns the sprites ordered by name.
        /// </summary>
        public List<Sprite> LoadAniListFromAtlas(string AtlasPath, string SpriteName)
        {
            AsyncOperationHandle<IList<Sprite>> handle = Addressables.LoadAssetAsync<IList<Sprite>>(AtlasPath);
            handle.WaitForCompletion();
            Dictionary<string, Sprite> dicAtlas = new Dictionary<string, Sprite>();
            for (int i = 0; i < handle.Result.Count; i++)
            {
                if (handle.Result[i].name.Contains(SpriteName))
                    dicAtlas.Add(handle.Result[i].name, handle.Result[i]);
            }

            List<string> keys = new List<string>(dicAtlas.Keys);
            // String sorting puts "walk_10" before "walk_2", so frames play in order only when
            // their numbers have equal width, e.g. "walk_02".
            keys.Sort();
            List<Sprite> datas = new List<Sprite>();
            for (int i = 0; i < keys.Count; i++)
            {
                datas.Add(dicAtlas[keys[i]]);
            }

            return datas;
        }

        /// <summary>
        /// A cache or mods hit calls back synchronously; otherwise the callback runs on completion, with
        /// null if loading failed.
        /// </summary>
        public void GetSpriteAsync(string fileName, System.Action<Sprite> callback = null)
        {
            if (m_dicSprite.ContainsKey(fileName))
            {
                Sprite target = m_dicSprite[fileName];
                if (target != null)
                {
                    if (callback != null)
                    {
                        callback(target);
                    }
                    return;
                }
            }
            Sprite modSprite = EditorHelper.LoadGameAssetFromMods<Sprite>(fileName);
            if (modSprite != null)
            {
                m_dicSprite[fileName] = modSprite;
                callback?.Invoke(modSprite);
                return;
            }
            // Two calls for the same name before either completes start two loads; the first to
            // finish is cached and the second is only passed to its callback.
            AsyncOperationHandle<Sprite> handle = Addressables.LoadAssetAsync<Sprite>(fileName);
            handle.Completed += (load) =>
              {
                  if (load.Result != null)
                  {
                      if (!m_dicSprite.ContainsKey(fileName))
                      {
                          m_dicSprite.Add(fileName, load.Result);
                      }
            
                  }
                  else
                  {
                      Addressables.LogWarningFormat("GetSpriteAsync Result==null path:{0}", fileName);
                  }
                  if (callback != null)
                  {
                      callback(load.Result);
                  }
              };
        } 

          #endregion

        /// <summary>
        /// Returns null with a warning for Sprite. With cacheAsset false the cache is neither read
        /// nor written for Addressables loads, yet a mods hit is still stored.
        /// </summary>
        public T GetAsset<T>(string path, bool bShowErr = false, bool cacheAsset = true) where T : UnityEngine.Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                Debug.LogWarningFormat("Dont use GetAsset<Sprite>. use GetSprite instead.");
                return default(T);
            }

            if (cacheAsset)
            {
                m_dicAssets.TryGetValue(path, out var target);
                // Unity's bool conversion is false for missing and destroyed objects, so both lead
                // to a reload.
                if (target)
                    return target as T;
            }
            var modAsset = EditorHelper.LoadGameAssetFromMods<T>(path);

            if(modAsset)
            {
                m_dicAssets[path] = modAsset;
                return modAsset;
            }
            
            AsyncOperationHandle<UnityEngine.Object> bundleHandle;
            try
            {
                // Loads as UnityEngine.Object and casts to T only at the end, so an object of
                // another type is cached under path while the caller gets null.
                bundleHandle = Addressables.LoadAssetAsync<UnityEngine.Object>(path);
                bundleHandle.WaitForCompletion();
            }
            catch
            {
                if (bShowErr)
                {
                    Debug.LogError("Addressables错误!" + path + "找不到");
                }
                // The catch covers exceptions thrown during the load or the wait, and it always
                // returns null.
                return default(T);
            }
            
            if (bundleHandle.Result)
            {
                if (cacheAsset && !m_dicAssets.ContainsKey(path))
                {
                    m_dicAssets.Add(path, bundleHandle.Result);
                }
            }
            else
            {
                Addressables.LogWarningFormat("GetAsset Result==null path:{0}", path);
            }

            return bundleHandle.Result as T;
        }

        /// <summary>
        /// 替换资产
        /// </summary>
        public void SetAssetOverride(string path, UnityEngine.Object asset)
        {
            if (m_dicAssets.ContainsKey(path))
            {
                m_dicAssets[path] = asset;
            }
            else
            {
                Debug.LogError("SetAssetOverride只能在已经有资产的情况下进行");
            }
        }

        /// <summary>
        /// Asynchronous counterpart of GetAsset without the type check or cacheAsset: cache and
        /// mods hits call back at once, and Addressables results are always cached, with the
        /// callback receiving null on failure.
        /// </summary>
        public void GetAssetAsync(string path, Action<UnityEngine.Object> callback = null)
        {
            if (m_dicAssets.ContainsKey(path))
            {
                UnityEngine.Object target = m_dicAssets[path];
                if (target != null)
                {
                    if (callback != null)
                    {
                        callback(target);
                    }
                    return;
                }
            }
            var modAsset = EditorHelper.LoadGameAssetFromMods<UnityEngine.Object>(path);
            if (modAsset != null)
            {
                m_dicAssets[path] = modAsset;
                callback?.Invoke(modAsset);
                return;
            }
            AsyncOperationHandle<UnityEngine.Object> handle = Addressables.LoadAssetAsync<UnityEngine.Object>(path);
            handle.Completed += (load) =>
                {
                    if (load.Result != null)
                    {
                        if (!m_dicAssets.ContainsKey(path))
                        {
                            m_dicAssets.Add(path, load.Result);
                        }
                    }
                    else
                    {
                        Addressables.LogWarningFormat("LoadAssetsAsync obj==null path:{0}", path);
                    }

                    if (callback != null)
                    {
                        callback(load.Result);
                    }
                };
        }

        #region 释放资源管理

        public void ReleaseAllAssets()
        {
            // NoResRelease is turned off so that the .overrideController entries matched below are
            // actually released, and restored afterwards.
            bool savedNoResRelease = NoResRelease;
            NoResRelease = false;
            // Keys are copied because ReleaseAsset removes entries while the loop runs.
            List<string> keys = new List<string>(m_dicAssets.Keys);
            foreach (var key in keys)
            {
                if (key.EndsWith(".asset")|| key.EndsWith(".overrideController"))
                {
                    ReleaseAsset(key);
                }
            }

            NoResRelease = savedNoResRelease;
        }

        /// <summary>
        /// 释放资源管理器中的资源
        /// </summary>
        public void ReleaseAsset(string path)
        {
            // A path that is not cached is ignored, so calling again after a release does nothing.
            if (!m_dicAssets.ContainsKey(path))
            {
                return;
            }

            if (NoResRelease &&
                (
                path.EndsWith(".prefab") ||
                path.EndsWith(".overrideController") ||
                path.EndsWith(".png") ||
                path.EndsWith(".mp3") ||
                path.EndsWith(".controller") ||
                path.EndsWith(".shader")))
                return;

            // The object is released and its key removed together, so the cache never keeps a
            // released handle under this path.
            m_dicAssets.TryGetValue(path, out var target);
            Addressables.Release(target);
            m_dicAssets.Remove(path);
        }

        /// <summary>
        /// Releases an object that was never cached, which is why no dictionary is touched.
        /// </summary>
        public void ReleaseAssetWithoutCache(UnityEngine.Object obj)
        {
            if (NoResRelease)
                return;
            Addressables.Release(obj);
        }

        public void ReleaseAllSprites()
        {
            // Keys are copied because ReleaseSprite removes entries, sometimes recursively.
            List<string> keys = new List<string>(m_dicSprite.Keys);
            foreach (var key in keys)
            {
                ReleaseSprite(key);
            }
            // The language cache is cleared even when NoResRelease made every ReleaseSprite call
            // return early.
            locSpritesDict.Clear();
        }
        public void ReleaseSprite(string path)
        {
            // Accepts either a sprite-cache key or an unsuffixed GetLocSprite name.
            if (!m_dicSprite.ContainsKey(path) && !locSpritesDict.ContainsKey(path))
            {
                return;
            }
            if (NoResRelease)
                return;
            if(m_dicSprite.TryGetValue(path, out var target))
            {
            Addressables.Release(target);    
            }
                
            m_dicSprite.Remove(path);

            // 释放掉自动加载的语言 切换语言以后无法更改到正确语言的图片
            // The language cache holds a sprite of the sprite cache, released there under the name it was loaded by.
            if (locSpritesDict.TryGetValue(path, out target))
            {
                // Example: after GetLocSprite("a.png", English), releasing "a.png" finds nothing
                // in the sprite cache under that name, then finds "a_en.png" holding the same
                // object and releases that entry recursively. The key copy guards against that
                // recursion changing the cache.
                foreach (var key in new List<string>(m_dicSprite.Keys))
                {
                    if (ReferenceEquals(m_dicSprite[key], target))
                        ReleaseSprite(key);
                }
                locSpritesDict.Remove(path);
            }
        }

        /// <summary>
        /// Queued names are released only when ReleaseAllObjectsBeforeGC runs.
        /// </summary>
        public static void RegisterSpriteRelease(string sprite)
        {
            m_spritesNeedRelease.Add(sprite);
        }

        public static void RegisterAssetRelease(string asset)
        {
            m_assetsNeedRelease.Add(asset);
        }

        /// <summary>
        /// Sprites are released before assets, through the singleton instance. Both sets are
        /// cleared even for names NoResRelease held back, so those names are not tried again.
        /// </summary>
        public static void ReleaseAllObjectsBeforeGC()
        {
            foreach (var sprite in m_spritesNeedRelease)
            {
                GTSingleton<ResourceManager>.Instance.ReleaseSprite(sprite);
            }

            m_spritesNeedRelease.Clear();

            foreach (var asset in m_assetsNeedRelease)
            {
                GTSingleton<ResourceManager>.Instance.ReleaseAsset(asset);
            }

            m_assetsNeedRelease.Clear();
        }
        #endregion
    }
}
