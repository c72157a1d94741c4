/*
 * Defines a plan action record with an ActivateRatio float, a Default weight, amounts for six
 * resources from Coin to Wood, and a Format array of float coefficients, each bound to a JSON key.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCPlanAction : BaseDataStorageClass
    {
        [LabelText("提前处理的项目的执行概率")]
		[JsonProperty("ActivateRatio")]
		public float ActivateRatio;

		[LabelText("初始权重")]
		[JsonProperty("Default")]
		public int Default;

		[LabelText("钱")]
		[JsonProperty("Coin")]
		public int Coin;

		[LabelText("贡献点")]
		[JsonProperty("Tribute")]
		public int Tribute;

		[LabelText("粮食")]
		[JsonProperty("Food")]
		public int Food;

		[LabelText("矿物")]
		[JsonProperty("Mine")]
		public int Mine;

		[LabelText("药材")]
		[JsonProperty("Drug")]
		public int Drug;

		[LabelText("木材")]
		[JsonProperty("Wood")]
		public int Wood;

		/// <summary>
		/// Format is a float array whose length is not fixed by this class.
		/// </summary>
		[LabelText("系数")]
		[JsonProperty("Format")]
		public float[] Format;


        
        /// <summary>
        /// Links the record through GetGameData to DLCPlanActionScriptObject, the table type for
        /// this record.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCPlanActionScriptObject>();
        }
    }
}
