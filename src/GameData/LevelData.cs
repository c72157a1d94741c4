/*
 * Holds one level's enemy AP and HP values and its currency and equipment drop settings as read
 * from JSON; GetCurrentData returns the LevelDataScriptObject table that indexes such rows.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class LevelData: BaseDataStorageClass
    {
        /// <summary>
        /// JSON keys come from JsonProperty, such as "enemyAp", not from the field names; LabelText
        /// only sets the label shown for each field.
        /// </summary>
        [LabelText("敌人AP")]
        [JsonProperty("enemyAp")]
        public float EnemyAp;
        [LabelText("敌人HP")]
        [JsonProperty("enemyHp")]
        public float EnemyHp;
        [LabelText("掉落货币")]
        [JsonProperty("drops")]
        public string[] Drops;
        [LabelText("掉落数量")]
        [JsonProperty("dropAmounts")]
        public int[] DropAmounts;
        [LabelText("掉落几率")]
        [JsonProperty("dropRates")]
        public float[] DropRates;
        [LabelText("装备掉落品质")]
        [JsonProperty("equipDropRaritys")]
        public int[] EquipDropRaritys;
        [LabelText("装备掉落每个品质几率")]
        [JsonProperty("equipDropRarityRates")]
        public float[] EquipDropRarityRates;
        [LabelText("装备掉落几率")]
        [JsonProperty("equipDropRate")]
        public float EquipDropRate;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<LevelDataScriptObject>();
        }
    }
}
