using System;
using Newtonsoft.Json;

namespace GameData{
/// <summary>
/// Base for one row of a data table; Uid and UName identify the row.
/// </summary>
[System.Serializable]
public class BaseDataStorageClass : ICloneable
{
    /// <summary>
    /// 唯一标识符,传进去的是这个唯一标识符
    /// </summary>
    public int Uid = 0;

    /// <summary>
    /// 名称
    /// </summary>
    [GamePlugins.InspectorEnhance.LabelText("名称")]
    public string UName;

    public object Clone()
    {
        // Shallow copy: reference fields such as lists stay shared with the source, so a mutation
        // through the clone is visible in the original.
        return MemberwiseClone();
    }

    public virtual void Patch(string patchData)
    {
        // Overwrites only the fields present in the JSON and leaves the others as they are, using
        // the same converters as full loads so compact string formats parse. Lists and arrays in
        // the JSON replace the old ones, since a patch carries the row's whole JSON.
        var settings = new JsonSerializerSettings { Converters = BaseDataClass.GetJsonSerializerSettings().Converters, ObjectCreationHandling = ObjectCreationHandling.Replace };
        JsonConvert.PopulateObject(patchData, this, settings);
    }

    public virtual BaseDataClass GetCurrentData()
    {
        return null;
    }

    protected static K GetGameData<K>() where K : BaseDataClass
    {
        return BaseDataClass.GetGameData<K>();
    }
}
}
