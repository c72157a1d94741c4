/*
 * Defines one JSON-loaded chest record, holding an item pool, a random flag, gold and usage
 * conditions, and indexed by ChestItemDataScriptObject, which GetCurrentData returns.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
namespace GameData
{
	public class ChestItemData: BaseDataStorageClass
	{
		public override  BaseDataClass GetCurrentData()
		{
			return  BaseDataClass.GetGameData<ChestItemDataScriptObject>();
		}
		[LabelText("道具池子")]
		[JsonProperty("GetItems")]
		public KeyWithValues[] GetItems;
		[LabelText("是否随机")]
		[JsonProperty("isRandom")]
		public  bool IsRandom;
		[LabelText("金钱")]
		[JsonProperty("gold")]
		public KeyWithValues Gold;
		[LabelText("使用要求")]
		[JsonProperty("usageRestrict")]
		public CompareData[] UsageRestrict;
	}
}
