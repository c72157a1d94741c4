/*
 * Holds tournament configuration records and the table that indexes them. A CompetitionConfig
 * record is read from JSON and covers the map, formation areas, round count, opponents, audience,
 * and the coin, item and reputation awards for each placing. CompetitionConfigScriptObject owns
 * the record array and two lookup dictionaries, one keyed by Uid and one by UName. GenerateData
 * fills the dictionaries from the array; after that, lookups read the dictionaries, and patches,
 * additions and removals edit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;

// CompetitionConfig游戏数据类
namespace GameData
{
    /// <summary>
    /// Each JsonProperty string is the key read from the data file. A field can be renamed in C#,
    /// but the string must stay the same for existing data to load.
    /// </summary>
    public class CompetitionConfig : BaseDataStorageClass
    {
        [LabelText("使用地图")]
        [JsonProperty("Map")]
        public int Map;
        [LabelText("玩家布阵区域")]
        [JsonProperty("PlayerFormationArea")]
        public KeyWithValues PlayerFormationArea;
        [LabelText("敌方布阵区域")]
        [JsonProperty("EnemyFormationArea")]
        public KeyWithValues EnemyFormationArea;
        [LabelText("场次")]
        [JsonProperty("MaxRound")]
        public int MaxRound;
        [LabelText("所有NPC")]
        [JsonProperty("Enemies")]
        public string[] Enemies;
        [LabelText("背景音乐")]
        [JsonProperty("Bgm")]
        public string Bgm;
        [LabelText("隐藏敌人")]
        [JsonProperty("HiddenEnemy")]
        public string HiddenEnemy;
        [LabelText("观众")]
        [JsonProperty("Audiences")]
        public string[] Audiences;
        [LabelText("观众席")]
        [JsonProperty("AudienceSits")]
        public KeyWithValues[] AudienceSits;
        [LabelText("第一名获得名声经验值")]
        [JsonProperty("ChampionRepExp")]
        public int ChampionRepExp;
        /// <summary>
        /// Item IDs and item counts for a placing are held in two separate arrays. Any code that
        /// pairs them by index relies on the data giving both arrays the same length.
        /// </summary>
        [LabelText("第一名奖励道具ID")]
        [JsonProperty("FirstAwardItemIds")]
        public int[] FirstAwardItemIds;
        [LabelText("第一名奖励道具数量")]
        [JsonProperty("FirstAwardItemCounts")]
        public int[] FirstAwardItemCounts;
        [LabelText("第一名奖励铜钱")]
        [JsonProperty("FirstAwardCoin")]
        public int FirstAwardCoin;
        [LabelText("第二名奖励道具ID")]
        [JsonProperty("SecondAwardItemIds")]
        public int[] SecondAwardItemIds;
        [LabelText("第二名奖励道具数量")]
        [JsonProperty("SecondAwardItemCounts")]
        public int[] SecondAwardItemCounts;
        [LabelText("第二名奖励铜钱")]
        [JsonProperty("SecondAwardCoin")]
        public int SecondAwardCoin;
        [LabelText("第三名奖励道具ID")]
        [JsonProperty("ThirdAwardItemIds")]
        public int[] ThirdAwardItemIds;
        [LabelText("第三名奖励道具数量")]
        [JsonProperty("ThirdAwardItemCounts")]
        public int[] ThirdAwardItemCounts;
        [LabelText("第三名奖励铜钱")]
        [JsonProperty("ThirdAwardCoin")]
        public int ThirdAwardCoin;
        [LabelText("隐藏奖励道具ID")]
        [JsonProperty("HiddenAwardItemIds")]
        public int[] HiddenAwardItemIds;
        [LabelText("隐藏奖励道具数量")]
        [JsonProperty("HiddenAwardItemCounts")]
        public int[] HiddenAwardItemCounts;
        [LabelText("主持人")]
        [JsonProperty("Compere")]
        public string Compere;
        [LabelText("是否发送江湖小报消息")]
        [JsonProperty("IsSendNews")]
        public bool IsSendNews;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CompetitionConfigScriptObject>();
        }
    }

    public class CompetitionConfigScriptObject : BaseDataClass
    {
        [JsonProperty("CompetitionConfig")]
        public CompetitionConfig[] CompetitionConfig;

        public Dictionary<int, CompetitionConfig> data = new Dictionary<int, CompetitionConfig>();
        /// <summary>
        /// Indexed with the same last-one-wins rule as data. A record with a null UName cannot be
        /// stored, because Dictionary rejects null keys.
        /// </summary>
        public Dictionary<string, CompetitionConfig> nameDict = new Dictionary<string, CompetitionConfig>();

        protected override void Clear()
        {
            CompetitionConfig = new CompetitionConfig[0];
            data = new Dictionary<int, CompetitionConfig>();
            nameDict = new Dictionary<string, CompetitionConfig>();
        }
        /// <summary>
        /// Walks the array in order and indexes each record by Uid and by UName. Only data is
        /// replaced with a new dictionary here, so nameDict keeps any entries it already had.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, CompetitionConfig>();
            foreach (var i in CompetitionConfig)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        public CompetitionConfig GetData(int id)
        {
            CompetitionConfig d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        public CompetitionConfig GetData(string name)
        {
            CompetitionConfig d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        /// <summary>
        /// A string that parses as an int is treated only as an id. For example, "12" looks up Uid
        /// 12 and never falls back to a record named "12"; any other string, such as "Final", goes
        /// to the name lookup.
        /// </summary>
        public CompetitionConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(CompetitionConfig);
        }

        /// <summary>
        /// Applies a patch in two passes: first it edits existing records in place, then it appends
        /// new ones. Because edits run first, an edit cannot reach a record that the same patch
        /// adds.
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
                        // Re-indexes the record under the name it has after patching, so a renamed
                        // record can be found by its new name. The data dictionary is not
                        // re-keyed.
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<CompetitionConfig> list = new List<CompetitionConfig>(this.CompetitionConfig);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new CompetitionConfig();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                this.CompetitionConfig = list.ToArray();
            }
        }

        /// <summary>
        /// Adds the record to both indexes but not to the array. Because of the as cast, null is
        /// stored under its keys if newData is not a CompetitionConfig.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CompetitionConfig;
            nameDict[newData.UName] = newData as CompetitionConfig;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
