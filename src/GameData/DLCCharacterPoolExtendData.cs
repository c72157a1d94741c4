/*
 * Defines a record holding a TecReq integer and lists of Random candidates (family and given
 * names, weapon, armor, amulet, kungfu, image, trait). It also holds a minimum and maximum for
 * random origin property points, each bound to a JSON key.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCCharacterPoolExtendData : BaseDataStorageClass
    {
        [LabelText("科技需求")]
		[JsonProperty("tecReq")]
		public int TecReq;

		[LabelText("随机姓氏")]
		[JsonProperty("randomFamilyName")]
		public string[] RandomFamilyName;

		[LabelText("随机名字")]
		[JsonProperty("randomGivenName")]
		public string[] RandomGivenName;

		[LabelText("随机武器")]
		[JsonProperty("randomWeapon")]
		public string[] RandomWeapon;

		[LabelText("随机护甲")]
		[JsonProperty("randomArmor")]
		public string[] RandomArmor;

		[LabelText("随机饰品")]
		[JsonProperty("randomAmulet")]
		public string[] RandomAmulet;

		[LabelText("随机武功")]
		[JsonProperty("randomKungfu")]
		public string[] RandomKungfu;

		[LabelText("随机形象")]
		[JsonProperty("randomImage")]
		public string[] RandomImage;

		/// <summary>
		/// Trait candidates use KeyWithValues entries, unlike the plain string lists above.
		/// </summary>
		[LabelText("随机特征")]
		[JsonProperty("randomTrait")]
		public KeyWithValues[] RandomTrait;

		[LabelText("最少随机五维点数")]
		[JsonProperty("randomOriginPropMin")]
		public int RandomOriginPropMin;

		[LabelText("最多随机五维点数")]
		[JsonProperty("randomOriginPropMax")]
		public int RandomOriginPropMax;


        
        /// <summary>
        /// Links the record through GetGameData to DLCCharacterPoolExtendDataScriptObject, the
        /// table type whose array holds it.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCCharacterPoolExtendDataScriptObject>();
        }
    }
}
