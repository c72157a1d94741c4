using System;
using UnityEngine;
using GameData;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
using SolriDor.GameFrameworks;

public static class EditorHelper
{
    #region EditorHelper 基础API

    public static Action<UnityEngine.Object> setDirty;
    public static void SetDirty(UnityEngine.Object obj)
    {
        setDirty?.Invoke(obj);
    }

    public static Action saveAssets;
    public static void SaveAssets()
    {
        saveAssets?.Invoke() ;
    }

    public static Action<Color> pushColor;
    public static void PushColor(Color color)
    {
        pushColor?.Invoke(color);
    }

    public static Action<string, bool, GUILayoutOption[]> beginBox;
    public static Action endBox;
    public static void BeginBox(string label, bool centerLabel = false, params GUILayoutOption[] options)
    {
        beginBox?.Invoke(label, centerLabel, options);
    }

    public static void EndBox()
    {
        endBox?.Invoke();
    }

    public static Func<bool> isInUnityMainThreadFunc;
    public static bool IsInUnityThread()
    {
        return isInUnityMainThreadFunc != null && isInUnityMainThreadFunc();
    }

    #endregion

    #region 游戏数据获取相关

    public static Func<Type, string, SerializedScriptableObject> loadGameDataFromDisk;
    public static K LoadGameDataFromDisk<K>(string dataGroup) where K : BaseDataClass
    {
        if (Application.isPlaying && !IsInUnityThread())
        {
            Debug.LogWarning($"在非unity主线程内加载这个数据文件可能会导致加载错误，需要尽可能避免:{typeof(K)}");
        }

        if (loadGameDataFromDisk == null)
        {
            var path = "Assets/__WuLin/GDData/GeneratedData/data/" + (dataGroup == "Default" ? "" : (dataGroup + "/")) + typeof(K).ToString().Replace("GameData.", "").Replace("ScriptObject", null) + ".asset";
            return GTSingleton<ResourceManager>.Instance.GetAsset<K>(path, false, true);
        }
        return loadGameDataFromDisk(typeof(K), dataGroup) as K;
    }

    public static Func<Type, string, UnityEngine.Object> loadAssetFromMod;
    public static K LoadGameAssetFromMods<K>(string key) where K : UnityEngine.Object
    {
        if (loadAssetFromMod == null) return null;
        return loadAssetFromMod(typeof(K), key) as K;
    }

    #endregion
}
