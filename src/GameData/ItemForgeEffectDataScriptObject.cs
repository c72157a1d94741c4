/*
 * Holds forge effect templates. Each ItemForgeEffectData carries one floating attribute entry in
 * BonusExt. ItemData.ForgeEffectTempletes collects these by name, using keys listed in forge data.
 * ItemForgeEffectDataScriptObject stores the loaded array and indexes it by Uid and UName.
 * ForgeEffectTempletes queries the name index, so an entry is found only when its UName matches
 * the forge data key.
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
    public class ItemForgeEffectData : BaseDataStorageClass
    {
        /// <summary>
        /// Holds a single key-with-values pair, unlike ItemForgeData.BonusExt, which is an array.
        /// </summary>
        [LabelText("浮动属性")]
        [JsonProperty("bonusExt")]
        public KeyWithValues BonusExt;
        public override BaseDataClass GetCurrentData()
        {
            return BaseDataClass.GetGameData<ItemForgeEffectDataScriptObject>();
        }
    }

    public class ItemForgeEffectDataScriptObject : BaseDataClass
    {
        [JsonProperty("ItemForgeEffectData")]
        public ItemForgeEffectData[] ItemForgeEffectData;
        protected override void Clear()
        {
            // Clear empties the array and both indexes, so lookups return null until data is
            // indexed again.
            ItemForgeEffectData = new ItemForgeEffectData[0];
            data = new Dictionary<int, ItemForgeEffectData>();
            nameDict = new Dictionary<string, ItemForgeEffectData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, ItemForgeEffectData>();
            foreach (var item in ItemForgeEffectData)
            {
                data[item.Uid] = item;
                // ForgeEffectTempletes reads nameDict, so this UName registration is what makes an
                // effect reachable from forge data. A repeated UName keeps the later entry.
                nameDict[item.UName] = item;
            }
        }
        public ItemForgeEffectData GetData(int id)
        {
            ItemForgeEffectData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        /// <summary>
        /// ItemData.ForgeEffectTempletes calls this name lookup directly. It returns null for an
        /// unknown name.
        /// </summary>
        public ItemForgeEffectData GetData(string name)
        {
            ItemForgeEffectData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public ItemForgeEffectData TryGetData(string idOrName)
        {
            int id = -1;
            // A string that parses as an int, such as "40", goes to the Uid lookup; anything else
            // goes to the name lookup.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(ItemForgeEffectData);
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
                        // The entry is registered again under its UName, since the patch json may
                        // rename it.
                        nameDict[currentData.UName] = currentData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // New entries go into a copy of the array, which replaces the old array, so it
                // matches both indexes.
                var list = new List<ItemForgeEffectData>(ItemForgeEffectData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new ItemForgeEffectData();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                ItemForgeEffectData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the indexes change. An object of another type is stored as null.
            data[newData.Uid] = newData as ItemForgeEffectData;
            nameDict[newData.UName] = newData as ItemForgeEffectData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            // Keys that are absent are ignored.
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, ItemForgeEffectData> data = new Dictionary<int, ItemForgeEffectData>();
        public Dictionary<string, ItemForgeEffectData> nameDict = new Dictionary<string, ItemForgeEffectData>();
    }
}
