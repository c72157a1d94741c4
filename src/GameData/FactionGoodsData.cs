/*
 * Defines a faction's shop entry and the table holding all of them, indexed by Uid and by UName.
 * After every table has been generated, OnPostAllDataGenerated walks the entries and appends each
 * entry's name to the Goods reference list of the faction it points to; this is how
 * FactionData.Goods gets filled. Lookups go through the dictionaries, while the array is kept for
 * serialization and for patch appends.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class FactionGoodsData : BaseDataStorageClass
	{
		///<summary>
		///隶属势力
		///</summary>
		[LabelText("隶属势力")]
		[JsonProperty("faction")]	public DataRef<FactionData, FactionDataScriptObject> Faction;
		///<summary>
		///物品名称
		///</summary>
		[LabelText("物品名称")]
		[JsonProperty("good")]	public DataRef<ItemData, ItemDataScriptObject> Good;
		///<summary>
		///库存量
		///</summary>
		[LabelText("库存量")]
		[JsonProperty("stock")]	public int Stock;
		///<summary>
		///刷新周期（-1表示不刷）
		///</summary>
		[LabelText("刷新周期（-1表示不刷）")]
		[JsonProperty("reStock")]	public int ReStock;
		///<summary>
		///货币种类
		///</summary>
		[LabelText("货币种类")]
		[JsonProperty("currencyType")]	public SolriDor.CurrencyType CurrencyType;
		///<summary>
		///使用某物品（限ID）充当货币
		///</summary>
		[LabelText("使用某物品（限ID）充当货币")]
		[JsonProperty("itemAsCurrency")]	public int ItemAsCurrency;
		///<summary>
		///售价（-1表示物品本身价格）
		///</summary>
		[LabelText("售价（-1表示物品本身价格）")]
		[JsonProperty("overridePrice")]	public int OverridePrice;
		///<summary>
		///购买所需的势力(个人)关系
		///</summary>
		[LabelText("购买所需的势力(个人)关系")]
		[JsonProperty("respectOrRelation")]	public string RespectOrRelation;
		///<summary>
		///出售该物品的职位（多职位逗号分隔）
		///</summary>
		[LabelText("出售该物品的职位（多职位逗号分隔）")]
		[JsonProperty("characterPools")]	public MultiDataRef<FactionJobData, FactionJobDataScriptObject> CharacterPools;
		///<summary>
		///是个人商品
		///</summary>
		[LabelText("是个人商品")]
		[JsonProperty("isPersonal")]	public bool IsPersonal;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<FactionGoodsDataScriptObject>();

		}
	}
	public class FactionGoodsDataScriptObject : BaseDataClass
	{
		[JsonProperty("FactionGoodsData")]
		public FactionGoodsData[] FactionGoodsData;
		protected override void Clear()
		{
			FactionGoodsData = new FactionGoodsData[]{};
			data = new Dictionary<int, FactionGoodsData>();
			nameDict = new Dictionary<string, FactionGoodsData>();
		}
		/// <summary>
		/// The id index is recreated here, but nameDict is reused, so names from before stay unless
		/// Clear ran first.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, FactionGoodsData>();
			foreach (var each in this.FactionGoodsData)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, FactionGoodsData> data = new Dictionary<int, FactionGoodsData>();
		public Dictionary<string, FactionGoodsData> nameDict = new Dictionary<string,FactionGoodsData>();
		public FactionGoodsData GetData(int id)
		{
			FactionGoodsData item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public FactionGoodsData GetData(string name)
		{
			FactionGoodsData item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// A string such as "7" goes to the id index; any string that int.TryParse rejects goes to
		/// the name index.
		/// </summary>
		public FactionGoodsData TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(FactionGoodsData);
		}
		/// <summary>
		/// Existing rows are edited in place, keyed by id or name, and skipped when no row matches.
		/// newData strings are deserialized into new rows with this table's serializer settings.
		/// </summary>
		public override void PathchData(BaseDataClassPatch baseDataClassPatch) {
			#region 表格Data类的补丁
			if(baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0) {
				foreach(var each in baseDataClassPatch.patchData){
					//尝试查找到这个类来进行补丁
					var data = TryGetData(each.key);
					if(data != null) {
						data.Patch(each.json);
						nameDict[data.UName] = data;
					}
				}
			}
			#endregion

			#region 表格新增Data类
			// New rows are appended after the current ones, so the array keeps its loaded order
			// followed by additions in patch order.
			if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0) {
				var newDataList = new List<FactionGoodsData>(this.FactionGoodsData);
				foreach(var each in baseDataClassPatch.newData){
					FactionGoodsData newData = new FactionGoodsData();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					newDataList.Add(newData);
				}
				this.FactionGoodsData = newDataList.ToArray();
			}
			#endregion

		}
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as FactionGoodsData;
			nameDict[newData.UName] = newData as FactionGoodsData;
		}
		/// <summary>
		/// Only the two indexes lose the record; lookups by either key then return null.
		/// </summary>
		public override void RemoveData(BaseDataStorageClass newData) {
			data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
		}
		/// <summary>
		/// 在全部数据生成后调用一次
		/// </summary>
		public override void OnPostAllDataGenerated()
		{
					// Needs the faction table to be generated so Faction.GetData can resolve. An
					// entry whose faction is not found is skipped by the ?. and ends up in no
					// faction's Goods list.
					foreach(var each in FactionGoodsData)
					{
						//将自己的ref添加进势力中去
						each.Faction.GetData()?.Goods.AddRefName(each.UName);
					}
		}
	}
	#endregion
}
