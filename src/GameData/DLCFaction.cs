/*
 * Defines a faction record read from JSON, holding ProvinceColor, the IsSleeping flag, a
 * DelegateTemplete id, ProvinceID and member lists, Guards and RandomNewMembers. It also holds
 * amounts for six resources from Coin to Wood and a RelationOffensive value.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using SolriDor;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCFaction : BaseDataStorageClass
    {
        [LabelText("边界颜色")]
		[JsonProperty("ProvinceColor")]
		public string ProvinceColor;

		[LabelText("开局休眠")]
		[JsonProperty("IsSleeping")]
		public bool IsSleeping;

		[LabelText("代理模板")]
		[JsonProperty("DelegateTemplete")]
		public int DelegateTemplete;

		/// <summary>
		/// ProvinceID and StandbyMembers hold plain integers, while Members and RandomNewMembers
		/// use KeyWithValues entries.
		/// </summary>
		[LabelText("初始地格")]
		[JsonProperty("ProvinceID")]
		public int[] ProvinceID;

		[LabelText("弟子")]
		[JsonProperty("Members")]
		public KeyWithValues[] Members;

		[LabelText("AI招新补充弟子")]
		[JsonProperty("StandbyMembers")]
		public int[] StandbyMembers;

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

		[LabelText("地块守军")]
		[JsonProperty("Guards")]
		public string[] Guards;

		[LabelText("随机弟子")]
		[JsonProperty("RandomNewMembers")]
		public KeyWithValues[] RandomNewMembers;

		[LabelText("性格")]
		[JsonProperty("RelationOffensive")]
		public RelationOffensive RelationOffensive;


        
        /// <summary>
        /// Links the record through GetGameData to DLCFactionScriptObject, the table type whose
        /// array holds it.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCFactionScriptObject>();
        }
    }
}
