/*
 * One row of a friendliness band: a Min to Max range with a trade price multiplier, a display
 * colour string and buffs carried in battle, each read from its JsonProperty key.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class FriendlyData:BaseDataStorageClass
    {

        [LabelText("下限值")] [JsonProperty("min")]
        public Int32 Min;
        [LabelText("上限值")] [JsonProperty("max")]
        public Int32 Max;
        /// <summary>
        /// Decimal stores a rate such as 1.1 exactly, where a float would round it.
        /// </summary>
        [LabelText("交易价格倍率")] [JsonProperty("tradePriceRate")]
        public Decimal TradePriceRate;
        [LabelText("显示颜色")] [JsonProperty("strColor")]
        public String StrColor;
        [LabelText("战斗中作为队友或者支援方自带buff")] [JsonProperty("friendBuffInBattle")]
        public String[] FriendBuffInBattle;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<FriendlyDataScriptObject>();
        }
    }
}
