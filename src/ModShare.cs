using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using SolriDor;


/// <summary>
/// 新数据读取转换器
/// </summary>
public class DataRefConverter : JsonConverter
{
    /// <summary>
    /// Matches a type whose full name contains "DataRef" and that has SetRefName; a list or array
    /// of DataRefs is left to the serializer, which reads each element here.
    /// </summary>
    public override bool CanConvert(Type objectType)
    {
        return ($"{objectType}").Contains("DataRef") && objectType.GetMethod("SetRefName") != null;
    }
    /// <summary>
    /// Writes nothing, so serializing a DataRef field leaves no value behind for this converter.
    /// </summary>
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
    }

    /// <summary>
    /// Needs a public parameterless constructor on objectType. Any failure inside SetRefName is
    /// swallowed, and an empty DataRef is returned instead.
    /// </summary>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        var dataRef = Activator.CreateInstance(objectType);
        var method = objectType.GetMethod("SetRefName");
        try
        {
            // A non-string token such as a number fails this cast, which the catch swallows.
            method.Invoke(dataRef, new object[] { (string)reader.Value });
        }catch { }
        
        return dataRef;
    }
}


/// <summary>
/// 数据数组类补丁文件
/// </summary>
public class BaseDataClassPatch : ScriptableObject
{
    /// <summary>
    /// 对应的数据类型名称
    /// </summary>
    public string type;
    /// <summary>
    /// 对应的数据组，仅针对存放于Assets/Data/BuiltInGameData/Data/GameData/中的数据进行组管理，注意大小写。如：LifeData,LifeData1,LifeData2 组名都是 GameData
    /// </summary>
    public string dataGroup;
    /// <summary>
    /// 数据补丁
    /// </summary>
    public List<SingleDataPatcher> patchData = new List<SingleDataPatcher>();
    /// <summary>
    /// 新增数据补丁
    /// </summary>
    public List<string> newData = new List<string>();
    /// <summary>
    /// 单个数据的patch结构
    /// </summary>
    [Serializable]
    public class SingleDataPatcher
    {
        /// <summary>
        /// 数据的唯一ID或者唯一名称
        /// </summary>
        public string key;
        /// <summary>
        /// 对应数据的完整json文本
        /// </summary>
        public string json;
    }
}


/// <summary>
/// 游戏内的工具扩展方法
/// </summary>
public static class GameDllUtils
{
    public static bool IsPropMoral(this string propStr)
    {
        // Exact, case-sensitive match against the six moral property names only.
        return propStr == "仁德" || propStr == "义气" || propStr == "礼节" || propStr == "智慧" || propStr == "信用" || propStr == "勇气";
    }
        
    /// <summary>
    /// Indexes past the end clamp to the last element, e.g. length 3 and index 5 give array[2]. A
    /// negative index gives false. On false, value is left unchanged.
    /// </summary>
    public static bool TryGetValueAtIndex<T>(this T[] array, int index, ref T value)
    {
        if(array == null || array.Length == 0 || index < 0)
            return false;
        else
        {
            value = array[Mathf.Min(index, array.Length - 1)];
            return true;
        }
    }
}
