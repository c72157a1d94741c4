/*
 * One faction's difficulty entry: the faction name, the enemy team list and the pool of buff IDs
 * the labels tie to a lost battle; GetCurrentData returns the MapFactionDifficultyDataScriptObject
 * table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionDifficultyData: BaseDataStorageClass
    {
        [LabelText("势力名")]
        [JsonProperty("factionName")]
        public string FactionName;
        [LabelText("敌方队伍")]
        [JsonProperty("enemies")]
        public string[] Enemies;
        [LabelText("战斗失败buffID池")]
        [JsonProperty("buffList")]
        public string[] BuffList;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapFactionDifficultyDataScriptObject>();
        }
    }
}
