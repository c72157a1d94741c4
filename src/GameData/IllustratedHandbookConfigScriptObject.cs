/*
 * Holds the illustrated handbook config table. The IllustratedHandbookConfig array is filled from
 * JSON, and GenerateData indexes it into data by Uid and into nameDict by UName. The GetData
 * overloads and TryGetData read those two dictionaries, and TryGetData picks the id or name lookup
 * by whether the key parses as an int. PathchData edits existing entries in place and appends new
 * ones to both dictionaries and the array. AddData and RemoveData change only the dictionaries. A
 * key that is not found gives null, not an exception.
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
    public class IllustratedHandbookConfigScriptObject : BaseDataClass
    {
        [JsonProperty("IllustratedHandbookConfig")]
        public IllustratedHandbookConfig[] IllustratedHandbookConfig;
        protected override void Clear()
        {
            // Clear empties the array and both indexes, so every lookup returns null until entries
            // are loaded and indexed again.
            IllustratedHandbookConfig = new IllustratedHandbookConfig[0];
            data = new Dictionary<int, IllustratedHandbookConfig>();
            nameDict = new Dictionary<string, IllustratedHandbookConfig>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, IllustratedHandbookConfig>();
            foreach (var item in IllustratedHandbookConfig)
            {
                // Indexer assignment lets a later entry with a repeated Uid or UName replace the
                // earlier one instead of throwing. For example, two entries with Uid 7 leave only
                // the second under key 7.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public IllustratedHandbookConfig GetData(int id)
        {
            IllustratedHandbookConfig result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public IllustratedHandbookConfig GetData(string name)
        {
            IllustratedHandbookConfig result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public IllustratedHandbookConfig TryGetData(string idOrName)
        {
            // Any string that parses as an int is treated as an id. "12" looks up Uid 12 and never
            // reaches an entry whose UName is "12"; other strings go to nameDict.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(IllustratedHandbookConfig);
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
                        // The entry is registered again under its UName after patching, since the
                        // patch json may have changed that name.
                        nameDict[currentData.UName] = currentData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // New entries are appended to a copy of the array, which then replaces it, so the
                // array lists them next to the ones already indexed.
                var list = new List<IllustratedHandbookConfig>(IllustratedHandbookConfig);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new IllustratedHandbookConfig();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                IllustratedHandbookConfig = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as IllustratedHandbookConfig;
            nameDict[newData.UName] = newData as IllustratedHandbookConfig;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, IllustratedHandbookConfig> data = new Dictionary<int, IllustratedHandbookConfig>();
        public Dictionary<string, IllustratedHandbookConfig> nameDict = new Dictionary<string, IllustratedHandbookConfig>();
    }
}
