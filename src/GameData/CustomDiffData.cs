/*
 * Defines CustomDiffData entries and the table that looks them up. Each record carries buff names
 * for wild NPCs, a score, a group name, a localization override, extra strings, and lock and
 * deprecation flags, all loaded from JSON by the keys in its JsonProperty attributes.
 * CustomDiffDataScriptObject builds Uid and UName indexes from the record array and updates them
 * on patches, additions and removals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;

// CustomDiffData游戏数据类
namespace GameData
{
    public class CustomDiffData : BaseDataStorageClass
    {
        /// <summary>
        /// Nothing initializes this field, so it stays null when the key is absent from the JSON.
        /// </summary>
        [LabelText("对应野生npc的buff")]
        [JsonProperty("npcBuffs")]
        public List<string> NpcBuffs;
        [LabelText("分数")]
        [JsonProperty("diffScore")]
        public int DiffScore;
        [LabelText("隶属自定义分组")]
        [JsonProperty("customGroup")]
        public string CustomGroup;
        [LabelText("本地化显示")]
        [JsonProperty("overrideLoc")]
        public string OverrideLoc;
        /// <summary>
        /// The JSON key is spelled "additinalData", and the field name follows that spelling.
        /// Changing the attribute string would stop existing data from loading into this field.
        /// </summary>
        [LabelText("额外数据")]
        [JsonProperty("additinalData")]
        public string[] AdditinalData;
        [LabelText("自定义buff强行锁定")]
        [JsonProperty("isLocked")]
        public bool IsLocked;
        [LabelText("是否弃用")]
        [JsonProperty("isDeprecated")]
        public bool IsDeprecated;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CustomDiffDataScriptObject>();
        }
    }

    public class CustomDiffDataScriptObject : BaseDataClass
    {
        [JsonProperty("CustomDiffData")]
        public CustomDiffData[] CustomDiffData;

        public Dictionary<int, CustomDiffData> data = new Dictionary<int, CustomDiffData>();
        public Dictionary<string, CustomDiffData> nameDict = new Dictionary<string, CustomDiffData>();

        protected override void Clear()
        {
            CustomDiffData = new CustomDiffData[0];
            data = new Dictionary<int, CustomDiffData>();
            nameDict = new Dictionary<string, CustomDiffData>();
        }
        /// <summary>
        /// Records are indexed in array order, so with duplicate Uids or UNames the last one wins.
        /// For example, if two records are both named "A", only the second is stored under "A".
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, CustomDiffData>();
            foreach (var i in CustomDiffData)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        public CustomDiffData GetData(int id)
        {
            CustomDiffData d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        public CustomDiffData GetData(string name)
        {
            CustomDiffData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        /// <summary>
        /// Any key that parses as an int, including "-1" or "007", is taken as an id (7 for "007")
        /// and is never tried as a name.
        /// </summary>
        public CustomDiffData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(CustomDiffData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            // Each new JSON string becomes a fresh record that is indexed and appended. If its Uid
            // or UName is already present, it replaces the old entry in the index, while the array
            // then holds both records.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<CustomDiffData> list = new List<CustomDiffData>(this.CustomDiffData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new CustomDiffData();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                this.CustomDiffData = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CustomDiffData;
            nameDict[newData.UName] = newData as CustomDiffData;
        }

        /// <summary>
        /// Removal only touches the indexes. The record stays in the CustomDiffData array, so a
        /// later GenerateData call would index it again.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
