/*
 * Holds DiffData records and their lookup table. Each record carries point and count settings, an
 * experience multiplier, an NPC buff name, a trait lock value and a level-offset factor, all read
 * from JSON. DiffDataScriptObject turns the loaded array into Uid and UName dictionaries in
 * GenerateData and serves all reads from them. Patching, adding and removing edit those
 * dictionaries afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;

// DiffData游戏数据类
namespace GameData
{
    public class DiffData : BaseDataStorageClass
    {
        [LabelText("资质点数")]
        [JsonProperty("mainProp")]
        public int MainProp;
        [LabelText("特征数量")]
        [JsonProperty("traitCount")]
        public int TraitCount;
        [LabelText("可选满级能力数量")]
        [JsonProperty("liveAbilityCount")]
        public int LiveAbilityCount;
        [LabelText("武功槽位（暂未实装）")]
        [JsonProperty("kungfuCount")]
        public int KungfuCount;
        /// <summary>
        /// decimal keeps JSON values such as 1.5 exact. The key is spelled "expMultipy" and must
        /// keep that spelling for existing data to load.
        /// </summary>
        [LabelText("经验倍率")]
        [JsonProperty("expMultipy")]
        public decimal ExpMultipy;
        [LabelText("npc强度修正buff")]
        [JsonProperty("diffModifyBuff")]
        public string DiffModifyBuff;
        [LabelText("天赋锁")]
        [JsonProperty("traitLocks")]
        public int TraitLocks;
        [LabelText("等级差影响战斗负面属性衰减")]
        [JsonProperty("battleNegEftByLevelOffset")]
        public decimal BattleNegEftByLevelOffset;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DiffDataScriptObject>();
        }
    }

    public class DiffDataScriptObject : BaseDataClass
    {
        [JsonProperty("DiffData")]
        public DiffData[] DiffData;

        public Dictionary<int, DiffData> data = new Dictionary<int, DiffData>();
        public Dictionary<string, DiffData> nameDict = new Dictionary<string, DiffData>();

        protected override void Clear()
        {
            DiffData = new DiffData[0];
            data = new Dictionary<int, DiffData>();
            nameDict = new Dictionary<string, DiffData>();
        }
        /// <summary>
        /// Indexing requires every record to have a non-null UName, because a null key throws
        /// inside the dictionary indexer.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, DiffData>();
            foreach (var i in DiffData)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        public DiffData GetData(int id)
        {
            DiffData d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        public DiffData GetData(string name)
        {
            DiffData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        /// <summary>
        /// Serves the base-class lookup by name or id. The as cast returns null if T is neither
        /// DiffData nor a base type of it.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        public DiffData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(DiffData);
        }

        /// <summary>
        /// Existing records are changed in place, so any code that already holds a reference sees
        /// the patched values.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patcher.key);
                    if (existingData != null)
                    {
                        // Patch receives the raw JSON of the change. Afterwards only nameDict is
                        // refreshed, adding the record under its current name.
                        existingData.Patch(patcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<DiffData> list = new List<DiffData>(this.DiffData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new DiffData();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                // The array is rebuilt only when there are new records; a patch that only edits
                // records leaves the same array instance in place.
                this.DiffData = list.ToArray();
            }
        }

        /// <summary>
        /// A record whose Uid is already present replaces the indexed entry; the array is not
        /// touched.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DiffData;
            nameDict[newData.UName] = newData as DiffData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
