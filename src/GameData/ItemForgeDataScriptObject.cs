/*
 * Holds forge data. Each ItemForgeData row lists extra-attribute entries in BonusExt.
 * ItemData.ForgeEffectTempletes fetches the row with the item's own Uid and resolves those keys by
 * name in the forge effect table. ItemForgeDataScriptObject indexes the loaded array by Uid and
 * UName and returns null for missing keys. It also patches existing rows and appends new ones.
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
    public class ItemForgeData : BaseDataStorageClass
    {
        /// <summary>
        /// ItemData.ForgeEffectTempletes reads each key as the UName of an ItemForgeEffectData
        /// entry and skips keys with no match.
        /// </summary>
        [LabelText("额外属性")]
        [JsonProperty("bonusExt")]
        public KeyWithValues[] BonusExt;
        public override BaseDataClass GetCurrentData()
        {
            return BaseDataClass.GetGameData<ItemForgeDataScriptObject>();
        }
    }

    public class ItemForgeDataScriptObject : BaseDataClass
    {
        [JsonProperty("ItemForgeData")]
        public ItemForgeData[] ItemForgeData;
        protected override void Clear()
        {
            // Clear empties the array and both indexes, so lookups return null until data is
            // indexed again.
            ItemForgeData = new ItemForgeData[0];
            data = new Dictionary<int, ItemForgeData>();
            nameDict = new Dictionary<string, ItemForgeData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, ItemForgeData>();
            foreach (var item in ItemForgeData)
            {
                // A later row with a repeated Uid or UName replaces the earlier one.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public ItemForgeData GetData(int id)
        {
            ItemForgeData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public ItemForgeData GetData(string name)
        {
            ItemForgeData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public ItemForgeData TryGetData(string idOrName)
        {
            // The -1 start is overwritten by TryParse. A string like "30" goes to the Uid lookup
            // and anything else goes to the name lookup.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(ItemForgeData);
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
                        // The row is registered again under the name the patch may have changed.
                        nameDict[currentData.UName] = currentData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // New rows are appended to a copy of the array, so the array matches the indexes.
                var list = new List<ItemForgeData>(ItemForgeData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new ItemForgeData();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                ItemForgeData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the indexes change; the array is left as it is.
            data[newData.Uid] = newData as ItemForgeData;
            nameDict[newData.UName] = newData as ItemForgeData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            // Keys that are absent are ignored.
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, ItemForgeData> data = new Dictionary<int, ItemForgeData>();
        public Dictionary<string, ItemForgeData> nameDict = new Dictionary<string, ItemForgeData>();
    }
}
