/*
 * Defines the fame band record and the table that holds and indexes all bands. Each record has a
 * Min to Max range, a decay amount, a trade price rate and a display colour. Rows are loaded into
 * the array, and GenerateData then fills the Uid and UName dictionaries that every GetData call
 * reads. Patches can edit rows by id or name and append new ones.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class FactionFameData : BaseDataStorageClass
	{
		///<summary>
		///下限值
		///</summary>
		[LabelText("下限值")]
		[JsonProperty("min")]	public int Min;
		///<summary>
		///上限值
		///</summary>
		[LabelText("上限值")]
		[JsonProperty("max")]	public int Max;
		///<summary>
		///每隔3天趋向0的量(一律填正数)
		///</summary>
		[LabelText("每隔3天趋向0的量(一律填正数)")]
		[JsonProperty("dimer")]	public float Dimer;
		///<summary>
		///交易价格倍率
		///</summary>
		[LabelText("交易价格倍率")]
		[JsonProperty("tradePriceRate")]	public decimal TradePriceRate;
		///<summary>
		///显示颜色
		///</summary>
		[LabelText("显示颜色")]
		[JsonProperty("strColor")]	public string StrColor;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<FactionFameDataScriptObject>();

		}
	}
	public class FactionFameDataScriptObject : BaseDataClass
	{
		[JsonProperty("FactionFameData")]
		public FactionFameData[] FactionFameData;
		protected override void Clear()
		{
			FactionFameData = new FactionFameData[]{};
			data = new Dictionary<int, FactionFameData>();
			nameDict = new Dictionary<string, FactionFameData>();
		}
		/// <summary>
		/// Rebuilds data from the array, so a repeated Uid keeps the last row. nameDict keeps its
		/// earlier entries because it is not recreated here.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, FactionFameData>();
			foreach (var each in this.FactionFameData)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, FactionFameData> data = new Dictionary<int, FactionFameData>();
		public Dictionary<string, FactionFameData> nameDict = new Dictionary<string,FactionFameData>();
		public FactionFameData GetData(int id)
		{
			FactionFameData item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public FactionFameData GetData(string name)
		{
			FactionFameData item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// Integer strings such as "-2" parse as ids; every other string is looked up by name.
		/// </summary>
		public FactionFameData TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(FactionFameData);
		}
		/// <summary>
		/// Patch keys that match no row are dropped without notice. Each newData string becomes a
		/// new row that is added to both indexes and appended to the array.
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
			if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0) {
				var newDataList = new List<FactionFameData>(this.FactionFameData);
				foreach(var each in baseDataClassPatch.newData){
					FactionFameData newData = new FactionFameData();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					newDataList.Add(newData);
				}
				this.FactionFameData = newDataList.ToArray();
			}
			#endregion

		}
		/// <summary>
		/// A record stored under an existing Uid or UName replaces the earlier one in that index.
		/// </summary>
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as FactionFameData;
			nameDict[newData.UName] = newData as FactionFameData;
		}
		/// <summary>
		/// Removes by key only; the array still holds the row.
		/// </summary>
		public override void RemoveData(BaseDataStorageClass newData) {
			data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
		}
	}
	#endregion
}
