/*
 * Maps an int to a string by ranges. Each IntStrMappingData row has a default string and a list of
 * mappings, each a result key with bounds. The static GetMappingResult finds a row by id or name
 * through the table object and returns the key of the first range that holds the input.
 * GetMappingResultAsInt parses that result as an int. IntStrMappingDataScriptObject stores the
 * rows in an array indexed by Uid and UName, with the same load, lookup and patch flow as the
 * other tables here.
 */
using UnityEngine;
using XNode;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolriDor;
using GamePlugins.InspectorEnhance;
// =====================
// 脚本生成器自动生成文件
// 写在这不划算，还是写在外面吧
// =====================
namespace GameData
{
    public class IntStrMappingData : BaseDataStorageClass
    {
        [LabelText("默认结果")][JsonProperty("defaultStr")]
        public string DefaultStr;
        /// <summary>
        /// Each entry's key is the result, and values[0] and values[1] are the inclusive lower and
        /// upper bounds. An entry with fewer than two values never matches.
        /// </summary>
        [LabelText("映射，每条格式是 结果|映射下限值|映射上限值")]
        [JsonProperty("mappings")]
        public KeyWithValues[] Mappings;
        public override BaseDataClass GetCurrentData()
        {
            return BaseDataClass.GetGameData<IntStrMappingDataScriptObject>();
        }

        public static string GetMappingResult(string key, int input)
        {
            // key may be an id or a name, because TryGetData treats numeric strings as ids.
            var data = BaseDataClass.GetGameData<IntStrMappingDataScriptObject>().TryGetData(key);
            if (data != null)
            {
                // Mappings are checked in order and the first range holding the input wins, so
                // overlapping ranges resolve to the earlier entry. Example: with "Low|0|49" and
                // "High|50|100", input 50 returns "High" and input 120 returns DefaultStr.
                foreach (var item in data.Mappings)
                {
                    if (item.values.Count >= 2 && input >= item.values[0] && input <= item.values[1])
                    {
                        return item.key;
                    }
                }
                return data.DefaultStr;
            }
            else
                return "";
        }

        public static int GetMappingResultAsInt(string key, int input)
        {
            var str = GetMappingResult(key, input);
            int result = 0;
            // A failed parse leaves result at 0, so a non-numeric result and an unknown key (empty
            // string) both give 0, while "12" gives 12.
            int.TryParse(str, out result);
            return result;
        }
    }

    public class IntStrMappingDataScriptObject : BaseDataClass
    {
        [JsonProperty("IntStrMappingData")]
        public IntStrMappingData[] IntStrMappingData;
        protected override void Clear()
        {
            IntStrMappingData = new IntStrMappingData[0];
            data = new Dictionary<int, IntStrMappingData>();
            nameDict = new Dictionary<string, IntStrMappingData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, IntStrMappingData>();
            foreach (var item in IntStrMappingData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public IntStrMappingData GetData(int id)
        {
            IntStrMappingData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public IntStrMappingData GetData(string name)
        {
            IntStrMappingData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public IntStrMappingData TryGetData(string idOrName)
        {
            int id = -1;
            // Numeric strings are looked up as a Uid, and all other strings as a UName.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(IntStrMappingData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var singlePatcher in baseDataClassPatch.patchData)
                {
                    var currentData = TryGetData(singlePatcher.key);
                    if (currentData != null)
                    {
                        currentData.Patch(singlePatcher.json);
                        // The row is registered again under its UName, since the patch json may
                        // rename it.
                        nameDict[currentData.UName] = currentData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Rows added by a patch go into a copy of the array, which then replaces it, so
                // the array stays in step with both dictionaries.
                var list = new List<IntStrMappingData>(IntStrMappingData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new IntStrMappingData();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                IntStrMappingData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the indexes change. An object of another storage type is stored as null under
            // its keys, because of the as cast.
            data[newData.Uid] = newData as IntStrMappingData;
            nameDict[newData.UName] = newData as IntStrMappingData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, IntStrMappingData> data = new Dictionary<int, IntStrMappingData>();
        public Dictionary<string, IntStrMappingData> nameDict = new Dictionary<string, IntStrMappingData>();
    }
}
