/*
 * Holds the SlgStoryConfig table: the deserialized array plus the Uid and UName dictionaries that
 * lookups use. Clear resets all three, and GenerateData fills the indexes from the array. Patches
 * edit or append rows while keeping the indexes and the array in step.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class SlgStoryConfigScriptObject : BaseDataClass
	{
		[JsonProperty("SlgStoryConfig")]
		public SlgStoryConfig[] SlgStoryConfig;
		protected override void Clear()
		{
			SlgStoryConfig = new SlgStoryConfig[]{};
			data = new Dictionary<int, SlgStoryConfig>();
			nameDict = new Dictionary<string, SlgStoryConfig>();
		}
		/// <summary>
		/// The last row with a given Uid wins; nameDict is added to without being recreated.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, SlgStoryConfig>();
			foreach (var each in this.SlgStoryConfig)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, SlgStoryConfig> data = new Dictionary<int, SlgStoryConfig>();
		public Dictionary<string, SlgStoryConfig> nameDict = new Dictionary<string,SlgStoryConfig>();
		public SlgStoryConfig GetData(int id)
		{
			SlgStoryConfig item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public SlgStoryConfig GetData(string name)
		{
			SlgStoryConfig item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// An integer string goes to data, so "30" finds Uid 30; anything else goes to nameDict.
		/// </summary>
		public SlgStoryConfig TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(SlgStoryConfig);
		}
		/// <summary>
		/// Rows named in patchData are edited in place and skipped when missing. Each newData
		/// string yields a new row that is indexed and appended.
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
				var newDataList = new List<SlgStoryConfig>(this.SlgStoryConfig);
				foreach(var each in baseDataClassPatch.newData){
					SlgStoryConfig newData = new SlgStoryConfig();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					newDataList.Add(newData);
				}
				this.SlgStoryConfig = newDataList.ToArray();
			}
			#endregion

		}
		/// <summary>
		/// Replaces whatever was stored under the same Uid or UName.
		/// </summary>
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as SlgStoryConfig;
			nameDict[newData.UName] = newData as SlgStoryConfig;
		}
		/// <summary>
		/// Drops the record from both indexes only.
		/// </summary>
		public override void RemoveData(BaseDataStorageClass newData) {
			data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
		}
	}
	#endregion
}
