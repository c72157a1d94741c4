/*
 * One row of the fief level table, filled from JSON by the key in each JsonProperty;
 * GetCurrentData returns the FiefLevelConfigScriptObject container that indexes these rows.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class FiefLevelConfig:BaseDataStorageClass
    {

        [LabelText("花费铜钱")] [JsonProperty("costMoney")]
        public Int32 CostMoney;
        /// <summary>
        /// A flat list read in pairs, uName then count, so ["a","2","b","1"] names two items
        /// costing 2 and 1.
        /// </summary>
        [LabelText("花费道具（uName，数量，uName，数量）")] [JsonProperty("costItems")]
        public String[] CostItems;
        [LabelText("需要伙伴（uName）")] [JsonProperty("costNeedNpc")]
        public String CostNeedNpc;
        [LabelText("容量(界面最大10)")] [JsonProperty("maxNpcCount")]
        public Int32 MaxNpcCount;
        [LabelText("解锁存档点")] [JsonProperty("listUnlockInteractiveSaveID")]
        public Int32[] ListUnlockInteractiveSaveID;
        [LabelText("属性上限值")] [JsonProperty("scorePropertyMax")]
        public int ScorePropertyMax;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<FiefLevelConfigScriptObject>();
        }
    }
}
