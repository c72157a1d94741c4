/*
 * Defines the faction record loaded from JSON and the table holding every faction, indexed by
 * integer Uid and by UName. GenerateData builds both indexes from the deserialized array. Patch
 * data can later edit records or append new ones, and the array and indexes are kept in step. The
 * job and goods tables fill the Jobs and Goods lists once all data is generated, and
 * GetFactionData gives a one-step lookup by id.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class FactionData : BaseDataStorageClass
	{
		///<summary>
		///势力图标
		///</summary>
		[LabelText("势力图标")]
		[JsonProperty("icon")]	public string Icon;
		///<summary>
		///势力类别
		///</summary>
		[LabelText("势力类别")]
		[JsonProperty("factionType")]	public int FactionType;
		///<summary>
		///是否可被灭门
		///</summary>
		[LabelText("是否可被灭门")]
		[JsonProperty("ActiveElimated")]	public bool ActiveElimated;
		///<summary>
		///是否可恢复关系
		///</summary>
		[LabelText("是否可恢复关系")]
		[JsonProperty("CanRestoreRelation")]	public bool CanRestoreRelation;
		///<summary>
		///势力金库
		///</summary>
		[LabelText("势力金库")]
		[JsonProperty("treasurys")]	public KeyWithValues[] Treasurys;
		///<summary>
		///跟玩家的初始关系
		///</summary>
		[LabelText("跟玩家的初始关系")]
		[JsonProperty("playerFame")]	public decimal PlayerFame;
		///<summary>
		///跟其他势力的关系
		///</summary>
		[LabelText("跟其他势力的关系")]
		[JsonProperty("relations")]	public KeyWithValues[] Relations;
		///<summary>
		///这个势力所有的下属职业（此列策划不要填，由转译过程自动生成）
		///</summary>
		[LabelText("这个势力所有的下属职业（此列策划不要填，由转译过程自动生成）")]
		[JsonProperty("jobs")]	public MultiDataRef<FactionJobData, FactionJobDataScriptObject> Jobs;
		///<summary>
		///这个势力所有的商品列表（此列策划不要填，由转译过程自动生成）
		///</summary>
		[LabelText("这个势力所有的商品列表（此列策划不要填，由转译过程自动生成）")]
		[JsonProperty("goods")]	public MultiDataRef<FactionGoodsData, FactionGoodsDataScriptObject> Goods;
		///<summary>
		///悬赏开启要求本门
		///</summary>
		[LabelText("悬赏开启要求本门")]
		[JsonProperty("BountyHunterInternalOpen")]	public bool BountyHunterInternalOpen;
		///<summary>
		///悬赏开启的道具
		///</summary>
		[LabelText("悬赏开启的道具")]
		[JsonProperty("BountyHunterPermit")]	public int BountyHunterPermit;
		///<summary>
		///令牌道具
		///</summary>
		[LabelText("令牌道具")]
		[JsonProperty("AdmissionItemID")]	public int AdmissionItemID;
		///<summary>
		///主角职位
		///</summary>
		[LabelText("主角职位")]
		[JsonProperty("PlayerJob")]	public int PlayerJob;
		///<summary>
		///启用方针
		///</summary>
		[LabelText("启用方针")]
		[JsonProperty("EnablePlan")]	public bool EnablePlan;
		///<summary>
		///相关城市，多个英逗分隔
		///</summary>
		[LabelText("相关城市，多个英逗分隔")]
		[JsonProperty("relatedCity")]	public string RelatedCity;
		/// <summary>
		/// Another name for the inherited UName, the same value the table uses as its name key.
		/// </summary>
		public string IDName => UName;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<FactionDataScriptObject>();

		}
		/// <summary>
		/// Returns null in two cases: when the faction table is not loaded, because the ?. stops
		/// before GetData, or when no record has this id.
		/// </summary>
		public static FactionData GetFactionData(int id)
		{
			return BaseDataClass.GetGameData<FactionDataScriptObject>()?.GetData(id);
		}
	}
	public class FactionDataScriptObject : BaseDataClass
	{
		[JsonProperty("FactionData")]
		public FactionData[] FactionData;
		protected override void Clear()
		{
			FactionData = new FactionData[]{};
			data = new Dictionary<int, FactionData>();
			nameDict = new Dictionary<string, FactionData>();
		}
		/// <summary>
		/// Later rows with a repeated Uid or UName replace earlier ones. nameDict is added to here
		/// but not recreated, so only Clear empties it.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, FactionData>();
			foreach (var each in this.FactionData)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, FactionData> data = new Dictionary<int, FactionData>();
		public Dictionary<string, FactionData> nameDict = new Dictionary<string,FactionData>();
		public FactionData GetData(int id)
		{
			FactionData item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public FactionData GetData(string name)
		{
			FactionData item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		/// <summary>
		/// Accepts an id or a name through TryGetData; the as cast yields null when the record is
		/// not a T.
		/// </summary>
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// Strings such as "12" or "-3" parse as ids and are looked up in data. Anything
		/// int.TryParse rejects, such as "abc", is looked up in nameDict, so a name made only of
		/// digits can be reached only through GetData(string).
		/// </summary>
		public FactionData TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(FactionData);
		}
		/// <summary>
		/// Works in two passes. First, patchData entries are found by id or name and edited in
		/// place, and unknown keys are ignored. Then each newData JSON string becomes a new record
		/// that is added to both indexes and to the array.
		/// </summary>
		public override void PathchData(BaseDataClassPatch baseDataClassPatch) {
			#region 表格Data类的补丁
			if(baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0) {
				foreach(var each in baseDataClassPatch.patchData){
					//尝试查找到这个类来进行补丁
					var data = TryGetData(each.key);
					if(data != null) {
						data.Patch(each.json);
						// Registers the record by name again because the patch may have changed
						// UName.
						nameDict[data.UName] = data;
					}
				}
			}
			#endregion

			#region 表格新增Data类
			if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0) {
				// Copies the current rows so the array can grow, and replaces the array once after
				// the loop.
				var newDataList = new List<FactionData>(this.FactionData);
				foreach(var each in baseDataClassPatch.newData){
					FactionData newData = new FactionData();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					newDataList.Add(newData);
				}
				this.FactionData = newDataList.ToArray();
			}
			#endregion

		}
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as FactionData;
			nameDict[newData.UName] = newData as FactionData;
		}
		public override void RemoveData(BaseDataStorageClass newData) {
			data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
		}
	}
	#endregion
}
