/*
 * Serves as the base for game data tables and keeps a static cache holding one loaded instance per
 * data type and data group. GetGameData fills the cache through EditorHelper and falls back to the
 * Default group; GetGameDataInternal looks up by runtime Type for PatchData. While IsApplyingMod
 * is set, instantiated copies are cached instead of the loaded assets. ParseJson fills an instance
 * through fixed hooks, and all JSON paths share one settings object with five converters.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;
using SolriDor.GameFrameworks;

namespace GameData{
public class BaseDataClass : SerializedScriptableObject
{
    public static string dataGroup { get; private set; } = "Default";
    /// <summary>
    /// Cache keyed first by data type, then by data group name.
    /// </summary>
    public static Dictionary<Type, Dictionary<string, BaseDataClass>> dataDict = new Dictionary<Type, Dictionary<string, BaseDataClass>>();

    /// <summary>
    /// 是否正在应用mod。应用mod时，数据不能以读取磁盘引用的方式返回，否则会影响保存游戏数据时的磁盘数据。
    /// </summary>
    public static bool IsApplyingMod = false;

    #region SODATA

    /// <summary>
    /// 获取一个全局唯一的数据类
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <returns></returns>
    public static K GetGameData<K>() where K : BaseDataClass
    {
        return GetGameData<K>(dataGroup);
    }

    public static K GetGameData<K>(string dataGroup) where K : BaseDataClass
    {
        if (dataDict.ContainsKey(typeof(K)) && dataDict[typeof(K)] != null && dataDict[typeof(K)].ContainsKey(dataGroup) && dataDict[typeof(K)][dataGroup] != null)
        {
            return dataDict[typeof(K)][dataGroup] as K;
        }
        else
        {
            if (!dataDict.ContainsKey(typeof(K)) || dataDict[typeof(K)] == null)
            {
                dataDict[typeof(K)] = new Dictionary<string, BaseDataClass>();
            }

            K datafromDisk = EditorHelper.LoadGameDataFromDisk<K>(dataGroup);
            if (datafromDisk != null)
            {
                if (IsApplyingMod)
                {
                    // The copy, not the asset, goes into the cache, so later callers in the same
                    // run share the modded copy until ClearDataDictCache.
                    datafromDisk = UnityEngine.Object.Instantiate(datafromDisk);
                }
                dataDict[typeof(K)][dataGroup] = datafromDisk;
            }
            else if (dataGroup != "Default")
            {
                // The group has no asset of its own, so it reuses the Default instance. The same
                // object is stored under both keys, and a change made through either group shows
                // in the other. For example, group DLC1 with no DLC1 asset returns the cached
                // Default table.
                if (dataDict[typeof(K)].ContainsKey("Default") && dataDict[typeof(K)]["Default"] != null)
                {
                    dataDict[typeof(K)][dataGroup] = dataDict[typeof(K)]["Default"];
                    datafromDisk = dataDict[typeof(K)][dataGroup] as K;
                }
                else
                {
                    datafromDisk = EditorHelper.LoadGameDataFromDisk<K>("Default");
                    if (datafromDisk != null)
                    {
                        if (IsApplyingMod)
                        {
                            datafromDisk = UnityEngine.Object.Instantiate(datafromDisk);
                        }
                    }
                    // Stored even when null. Lookups treat a null entry as a miss, so the next
                    // call tries the disk again, and this call returns null.
                    dataDict[typeof(K)]["Default"] = datafromDisk;
                    dataDict[typeof(K)][dataGroup] = datafromDisk;
                }
            }

            return datafromDisk;
        }
    }

    /// <summary>
    /// Looks up by runtime Type for PatchData. Unlike GetGameData, it has no Default fallback and
    /// loads through ResourceManager directly rather than through the EditorHelper hook.
    /// </summary>
    static BaseDataClass GetGameDataInternal(Type type, string dataGroup)
    {
        if (string.IsNullOrEmpty(dataGroup))
        {
            dataGroup = "Default";
        }
        if (dataDict.ContainsKey(type) && dataDict[type] != null && dataDict[type].ContainsKey(dataGroup) && dataDict[type][dataGroup] != null)
        {
            return dataDict[type][dataGroup];
        }
        else
        {
            // For example, type GameData.ItemScriptObject in group DLC1 gives
            // .../data/DLC1/Item.asset, while the Default group sits directly under data/. Replace
            // with null removes every ScriptObject occurrence.
            var path = "Assets/__WuLin/GDData/GeneratedData/data/" + (dataGroup == "Default" ? "" : (dataGroup + "/")) + type.ToString().Replace("GameData.", "").Replace("ScriptObject", null) + ".asset";
            var obj = GTSingleton<ResourceManager>.Instance.GetAsset<BaseDataClass>(path, false, true);

            if (obj != null)
            {
                if (IsApplyingMod)
                {
                    obj = UnityEngine.Object.Instantiate(obj);
                }
                if (!dataDict.ContainsKey(type) || dataDict[type] == null)
                {
                    dataDict[type] = new Dictionary<string, BaseDataClass>();
                }
                dataDict[type][dataGroup] = obj;
            }

            return obj;
        }
    }

    public static void ClearDataDictCache()
    {
        // A new dictionary replaces the old one, so every type reloads on its next lookup.
        dataDict = new Dictionary<Type, Dictionary<string, BaseDataClass>>();
    }

    #endregion

    #region 数据解析

    protected virtual void Clear()
    {
    }

    protected virtual void GenerateData()
    {
    }

    public virtual void OnPostDataGenerated()
    {
    }

    public virtual void OnPostAllDataGenerated()
    { }

    #endregion

    /// <summary>
    /// Clear runs first so the derived class drops earlier state. PopulateObject then writes the
    /// JSON fields into this instance, and only after that do GenerateData and OnPostDataGenerated
    /// build anything derived. OnPostAllDataGenerated is not called here.
    /// </summary>
    public void ParseJson(string json)
    {
        Clear();

        JsonConvert.PopulateObject(json, this, GetJsonSerializerSettings());

        GenerateData();

        OnPostDataGenerated();
    }

    public static BaseDataClass PatchData(BaseDataClassPatch baseDataClassPatch)
    {
        Type type = null;
        BaseDataClass targetBaseDataClass = null;
        var allAssemblies = AppDomain.CurrentDomain.GetAssemblies();
        // The patch's type string must be a full name including the namespace, as Assembly.GetType
        // expects; the first assembly that knows it wins.
        for (int i = 0; i < allAssemblies.Length; i++)
        {
            type = allAssemblies[i].GetType(baseDataClassPatch.type);
            if (type != null)
            {
                break;
            }
        }

        if (type != null)
        {
            targetBaseDataClass = GetGameDataInternal(type, baseDataClassPatch.dataGroup);
        }

        // Returns null when the type or its data is not found. The base PathchData does nothing,
        // so only overriding classes apply the patch.
        if (targetBaseDataClass != null)
        {
            targetBaseDataClass.PathchData(baseDataClassPatch);
        }

        return targetBaseDataClass;
    }

    /// <summary>
    /// Entries already cached for other groups stay; only later calls made without a group follow
    /// the new one.
    /// </summary>
    public static void SetDlcMode(string dataGroup)
    {
        BaseDataClass.dataGroup = dataGroup;
    }

    #region 基础访问接口

    public virtual T GetData<T>(string key) where T : BaseDataStorageClass
    {
        return null;
    }

    public virtual Type GetDataType()
    {
        return typeof(BaseDataStorageClass);
    }

    public virtual HashSet<BaseDataStorageClass> GetAllDataAsBaseDataStorage()
    {
        return new HashSet<BaseDataStorageClass>();
    }

    public virtual void PathchData(BaseDataClassPatch baseDataClassPatch)
    {
    }

    public virtual void AddData(BaseDataStorageClass data)
    {
    }

    public virtual void RemoveData(BaseDataStorageClass data)
    {
    }

    #endregion

    #region 其他工具函数

    static JsonSerializerSettings cachedJsonSerializerSettings = null;
    /// <summary>
    /// Built once on first use and then shared; BaseDataStorageClass.Patch reuses its converter
    /// list too. Each converter reads and writes one type as a compact string.
    /// </summary>
    internal static JsonSerializerSettings GetJsonSerializerSettings()
    {
        if (cachedJsonSerializerSettings == null)
        {
            cachedJsonSerializerSettings = new JsonSerializerSettings();
            cachedJsonSerializerSettings.Converters.Add(new KeyWithValuesConverter());
            cachedJsonSerializerSettings.Converters.Add(new CompareDataConverter());
            cachedJsonSerializerSettings.Converters.Add(new TeaceringDataConverter());
            cachedJsonSerializerSettings.Converters.Add(new Vector3IntConverter());
            cachedJsonSerializerSettings.Converters.Add(new DataRefConverter());
        }

        return cachedJsonSerializerSettings;
    }

    #endregion
}
}
