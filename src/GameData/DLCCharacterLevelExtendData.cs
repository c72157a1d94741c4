/*
 * Defines a record of WageFactor, KungfuCount, TraitPoints and ExpOnKill values, each read from
 * the JSON key named in its JsonProperty attribute.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCCharacterLevelExtendData : BaseDataStorageClass
    {
        [LabelText("工资系数")]
		[JsonProperty("wageFactor")]
		public decimal WageFactor;

		[LabelText("武功数量限制")]
		[JsonProperty("kungfuCount")]
		public int KungfuCount;

		[LabelText("天赋点数（总数）")]
		[JsonProperty("traitPoints")]
		public int TraitPoints;

		[LabelText("击杀经验")]
		[JsonProperty("expOnKill")]
		public int ExpOnKill;


        
        /// <summary>
        /// Links the record through GetGameData to DLCCharacterLevelExtendDataScriptObject, the
        /// table type that indexes it.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCCharacterLevelExtendDataScriptObject>();
        }
    }
}
