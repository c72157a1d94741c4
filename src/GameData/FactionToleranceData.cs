/*
 * Defines a record carrying a single integer tolerance change, and the table that stores all such
 * records. GenerateData indexes the loaded array by Uid and by UName, and lookups read those
 * dictionaries. Patching edits matched rows in place and appends new ones to both the indexes and
 * the array.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class FactionToleranceData : BaseDataStorageClass
	{
		///<summary>
		///影响中立者参战值改变
		///</summary>
		[LabelText("影响中立者参战值改变")]
		[JsonProperty("toleranceChange")]	public int ToleranceChange;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<FactionToleranceDataScriptObject>();

		}
	}
	public class FactionToleranceDataScriptObject : BaseDataClass
	{
		[JsonProperty("FactionToleranceData")]
		public FactionToleranceData[] FactionToleranceData;
		protected override void Clear()
		{
			FactionToleranceData = new FactionToleranceData[]{};
			data = new Dictionary<int, FactionToleranceData>();
			nameDict = new Dictionary<string, FactionToleranceData>();
		}
		/// <summary>
		/// Later rows replace earlier ones with the same Uid; nameDict is extended rather than
		/// rebuilt.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, FactionToleranceData>();
			foreach (var each in this.FactionToleranceData)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, FactionToleranceData> data = new Dictionary<int, FactionToleranceData>();
		public Dictionary<string, FactionToleranceData> nameDict = new Dictionary<string,FactionToleranceData>();
		public FactionToleranceData GetData(int id)
		{
			FactionToleranceData item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public FactionToleranceData GetData(string name)
		{
			FactionToleranceData item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		/// <summary>
		/// Returns null when nothing matches or when the record found is not a T.
		/// </summary>
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// Parses the key first: "4" finds id 4, while a string that is not an integer is treated
		/// as a name.
		/// </summary>
		public FactionToleranceData TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(FactionToleranceData);
		}
		/// <summary>
		/// Each patchData entry needs a matching row to take effect. newData rows are populated
		/// with this table's serializer settings before being indexed.
		/// </summary>
		public override void PathchData(BaseDataClassPatch baseDataClassPatch) {
			#region 表格Data类的补丁
			if(baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0) {
				foreach(var each in baseDataClassPatch.patchData){
					//尝试查找到这个类来进行补丁
					var data = TryGetData(each.key);
					if(data != null) {
						data.Patch(each.json);
						// Indexes the record by name again after the JSON patch, which may have
						// set a new UName.
						nameDict[data.UName] = data;
					}
				}
			}
			#endregion

			#region 表格新增Data类
			if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0) {
				var newDataList = new List<FactionToleranceData>(this.FactionToleranceData);
				foreach(var each in baseDataClassPatch.newData){
					FactionToleranceData newData = new FactionToleranceData();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					// Appended so the array also contains the new row for anything that iterates
					// it.
					newDataList.Add(newData);
				}
				this.FactionToleranceData = newDataList.ToArray();
			}
			#endregion

		}
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as FactionToleranceData;
			nameDict[newData.UName] = newData as FactionToleranceData;
		}
		public override void RemoveData(BaseDataStorageClass newData) {
			data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
		}
	}
	#endregion
}
