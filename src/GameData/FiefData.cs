/*
 * Describes FiefData building entries and indexes them for lookup. Each record names a building
 * type, a destination map with position and facing, lists of level, score-prize and NPC-helper
 * config IDs, the property and rate used for scoring, and save-point IDs. FiefDataScriptObject
 * builds Uid and UName dictionaries from the loaded array and keeps them updated as patches,
 * additions and removals arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolriDor;
using GamePlugins.InspectorEnhance;

namespace GameData
{
    public class FiefData : BaseDataStorageClass
    {
        [LabelText("建筑类型")]
        [JsonProperty("fiefBuildingType")]
        public FiefBuildingType FiefBuildingType;
        [LabelText("前往场景ID")]
        [JsonProperty("toMapID")]
        public int ToMapID;
        [LabelText("前往场景坐标X")]
        [JsonProperty("toPosX")]
        public int ToPosX;
        [LabelText("前往场景坐标Y")]
        [JsonProperty("toPosY")]
        public int ToPosY;
        [LabelText("前往场景方向")]
        [JsonProperty("toDir")]
        public TileDirection ToDir;
        /// <summary>
        /// These arrays hold IDs as plain ints; this class does not check that the IDs exist
        /// anywhere.
        /// </summary>
        [LabelText("等级的配置ID")]
        [JsonProperty("listLevelConfigID")]
        public int[] ListLevelConfigID;
        [LabelText("积分需要属性")]
        [JsonProperty("scoreProperty")]
        public string ScoreProperty;
        [LabelText("每点属性影响积分")]
        [JsonProperty("scorePer")]
        public int ScorePer;
        /// <summary>
        /// The label orders the prize IDs from the lowest score tier to the highest, so the array
        /// order carries meaning.
        /// </summary>
        [LabelText("积分阶段奖励ID（积分小-大）")]
        [JsonProperty("listScorePrizeID")]
        public int[] ListScorePrizeID;
        [LabelText("带有npc提高积分增益ID")]
        [JsonProperty("listScoreNpcHelperConfigID")]
        public int[] ListScoreNpcHelperConfigID;
        [LabelText("主场景建筑存档点ID")]
        [JsonProperty("buildingSaveID")]
        public int BuildingSaveID;
        [LabelText("子场景功能建筑存档点ID")]
        [JsonProperty("listOpenUIBySaveID")]
        public int[] ListOpenUIBySaveID;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<FiefDataScriptObject>();
        }
    }

    public class FiefDataScriptObject : BaseDataClass
    {
        [JsonProperty("FiefData")]
        public FiefData[] FiefData;

        public Dictionary<int, FiefData> data = new Dictionary<int, FiefData>();
        public Dictionary<string, FiefData> nameDict = new Dictionary<string, FiefData>();

        protected override void Clear()
        {
            FiefData = new FiefData[0];
            data = new Dictionary<int, FiefData>();
            nameDict = new Dictionary<string, FiefData>();
        }
        /// <summary>
        /// A record whose UName is null throws here. With duplicate Uids, the later array entry is
        /// the one indexed.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, FiefData>();
            foreach (var i in FiefData)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        public FiefData GetData(int id)
        {
            FiefData d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        public FiefData GetData(string name)
        {
            FiefData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        /// <summary>
        /// Numeric keys go to the id dictionary only, so a FiefData whose UName is all digits can
        /// be reached only by calling GetData(string) directly.
        /// </summary>
        public FiefData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(FiefData);
        }

        /// <summary>
        /// Edits are applied before additions. Each edit calls Patch on the existing object, so the
        /// object keeps its identity.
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
                        existingData.Patch(patcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The list copies the current array, so the new records end up after all existing
                // ones, in patch order.
                List<FiefData> list = new List<FiefData>(this.FiefData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new FiefData();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                this.FiefData = list.ToArray();
            }
        }

        /// <summary>
        /// Because of the as cast, an argument that is not a FiefData is indexed as null under its
        /// Uid and UName.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as FiefData;
            nameDict[newData.UName] = newData as FiefData;
        }

        /// <summary>
        /// Takes the keys from the record passed in, so if its UName changed after it was indexed,
        /// the entry under the old name remains.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
