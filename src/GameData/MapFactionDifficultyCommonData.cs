/*
 * One row of faction difficulty penalty settings: a relation threshold plus the money and item
 * penalties the labels tie to the time before a battle and to a lost battle; GetCurrentData
 * returns its MapFactionDifficultyCommonDataScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionDifficultyCommonData: BaseDataStorageClass
    {
        /// <summary>
        /// The label describes this as a "relation value less than or equal to" threshold, while
        /// the JSON key is "minRelation".
        /// </summary>
        [LabelText("关系值小于等于")]
        [JsonProperty("minRelation")]
        public int MinRelation;
        [LabelText("战前惩罚钱系数")]
        [JsonProperty("moneyRatio")]
        public float MoneyRatio;
        [LabelText("战前诡辩成功率")]
        [JsonProperty("explainSuccessRatio")]
        public float ExplainSuccessRatio;
        [LabelText("战前惩罚道具品质")]
        [JsonProperty("itemQua")]
        public int ItemQua;
        [LabelText("战斗失败罚钱")]
        [JsonProperty("money")]
        public int Money;
        [LabelText("战斗失败扣除装备武功秘籍数量")]
        [JsonProperty("itemInOtherNum")]
        public int ItemInOtherNum;
        [LabelText("战斗失败扣除背包道具品质")]
        [JsonProperty("itemInBagQua")]
        public int ItemInBagQua;
        [LabelText("战斗失败扣除背包道具数量")]
        [JsonProperty("itemInBagNum")]
        public int ItemInBagNum;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapFactionDifficultyCommonDataScriptObject>();
        }
    }
}
