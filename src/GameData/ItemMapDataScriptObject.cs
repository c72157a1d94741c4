/*
 * Links rows to maps. Each ItemMapData row names a map id in Mapid. ItemMapDataScriptObject
 * indexes rows by Uid and UName like the other tables. OnPostAllDataGenerated builds the reverse
 * index mapToItemDict, from map id to row Uid. That reverse index comes only from the hook, using
 * the array as it stands when the hook runs.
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
    public class ItemMapData : BaseDataStorageClass
    {
        [LabelText("对应地图ID")][JsonProperty("mapid")]
        public string Mapid;
        public override BaseDataClass GetCurrentData()
        {
            return BaseDataClass.GetGameData<ItemMapDataScriptObject>();
        }
    }

    public class ItemMapDataScriptObject : BaseDataClass
    {
        [JsonProperty("ItemMapData")]
        public ItemMapData[] ItemMapData;
        protected override void Clear()
        {
            // Clear empties the array and both indexes, but mapToItemDict keeps whatever it held
            // before.
            ItemMapData = new ItemMapData[0];
            data = new Dictionary<int, ItemMapData>();
            nameDict = new Dictionary<string, ItemMapData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, ItemMapData>();
            foreach (var item in ItemMapData)
            {
                // A later row with a repeated Uid or UName replaces the earlier one.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public ItemMapData GetData(int id)
        {
            ItemMapData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public ItemMapData GetData(string name)
        {
            ItemMapData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public ItemMapData TryGetData(string idOrName)
        {
            // Numeric strings are looked up as a Uid and everything else as a UName.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(ItemMapData);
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
                // New rows go into a copy of the array, which then replaces it, so the next run of
                // OnPostAllDataGenerated sees them.
                var list = new List<ItemMapData>(ItemMapData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new ItemMapData();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                ItemMapData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the Uid and UName indexes change. The array and mapToItemDict are left as they
            // are.
            data[newData.Uid] = newData as ItemMapData;
            nameDict[newData.UName] = newData as ItemMapData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, ItemMapData> data = new Dictionary<int, ItemMapData>();
        public Dictionary<string, ItemMapData> nameDict = new Dictionary<string, ItemMapData>();
        /// <summary>
        /// Reverse index from map id to the Uid of the row that names it. Only
        /// OnPostAllDataGenerated fills it.
        /// </summary>
        public Dictionary<string, int> mapToItemDict = new Dictionary<string, int>();

        public override void OnPostAllDataGenerated()
        {
            // Rebuilt from scratch on each run, so rows added later by PathchData or AddData
            // appear here only after the hook runs again.
            mapToItemDict = new Dictionary<string, int>();
            foreach (var item in ItemMapData)
            {
                // Rows with a null or empty Mapid are left out. When two rows name the same map,
                // the later row's Uid wins: rows with Uid 3 and Uid 8 that both name "m1" leave m1
                // mapped to 8.
                if (!string.IsNullOrEmpty(item.Mapid))
                {
                    mapToItemDict[item.Mapid] = item.Uid;
                }
            }
        }
    }
}
