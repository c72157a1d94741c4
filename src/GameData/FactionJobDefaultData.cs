/*
 * Defines faction job records and their table, indexed by Uid and UName. Once every table exists,
 * the table does two more things. It adds each job's name to its faction's Jobs list, and it
 * builds defaultJobDict, which maps a character pool record's Uid to the Uid of the job that lists
 * it. That map relies on the character pool table being loaded and is rebuilt in full on each
 * call.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

#region 数据表格定义类
namespace GameData{
	public class FactionJobData : BaseDataStorageClass
	{
		///<summary>
		///隶属势力
		///</summary>
		[LabelText("隶属势力")]
		[JsonProperty("faction")]	public DataRef<FactionData, FactionDataScriptObject> Faction;
		///<summary>
		///势力内影响力
		///</summary>
		[LabelText("势力内影响力")]
		[JsonProperty("respect")]	public int Respect;
		///<summary>
		///关系界面生效
		///</summary>
		[LabelText("关系界面生效")]
		[JsonProperty("uiRelationActive")]	public bool UiRelationActive;
		///<summary>
		///位阶
		///</summary>
		[LabelText("位阶")]
		[JsonProperty("postLevel")]	public int PostLevel;
		///<summary>
		///是否为守门人
		///</summary>
		[LabelText("是否为守门人")]
		[JsonProperty("concierge")]	public bool Concierge;
		///<summary>
		///关联金库
		///</summary>
		[LabelText("关联金库")]
		[JsonProperty("relateTreasury")]	public string RelateTreasury;
		///<summary>
		///可选角色池
		///</summary>
		[LabelText("可选角色池")]
		[JsonProperty("characterPools")]	public MultiDataRef<CharacterPoolData, CharacterPoolDataScriptObject> CharacterPools;
		///<summary>
		///NPC收购物品类型
		///</summary>
		[LabelText("NPC收购物品类型")]
		[JsonProperty("buyItemTypes")]	public string[] BuyItemTypes;
		///<summary>
		///收购价格倍率（基于全局）
		///</summary>
		[LabelText("收购价格倍率（基于全局）")]
		[JsonProperty("buyItemPriceRate")]	public decimal BuyItemPriceRate;
		///<summary>
		///守护其他势力（Id或名称，英文逗号分隔）
		///</summary>
		[LabelText("守护其他势力（Id或名称，英文逗号分隔）")]
		[JsonProperty("protectFactions")]	public List<string> ProtectFactions;
		///<summary>
		///守护其他角色（Id或名称，英文逗号分隔）
		///</summary>
		[LabelText("守护其他角色（Id或名称，英文逗号分隔）")]
		[JsonProperty("protectCharacters")]	public List<string> ProtectCharacters;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<FactionJobDataScriptObject>();
		}
	}
	public class FactionJobDataScriptObject : BaseDataClass
	{
		[JsonProperty("FactionJobData")]
		public FactionJobData[] FactionJobData;
		protected override void Clear()
		{
			FactionJobData = new FactionJobData[]{};
			data = new Dictionary<int, FactionJobData>();
			nameDict = new Dictionary<string, FactionJobData>();
		}
		/// <summary>
		/// Later rows with a repeated Uid replace earlier ones in data; nameDict is added to, not
		/// recreated.
		/// </summary>
		protected override void GenerateData()
		{
			data = new Dictionary<int, FactionJobData>();
			foreach (var each in this.FactionJobData)
			{
				data[each.Uid] = each;
				nameDict[each.UName] = each;
			}
		}

		public Dictionary<int, FactionJobData> data = new Dictionary<int, FactionJobData>();
		public Dictionary<string, FactionJobData> nameDict = new Dictionary<string,FactionJobData>();
		public FactionJobData GetData(int id)
		{
			FactionJobData item = null;
			data.TryGetValue(id, out item);
			return item;
		}
		public FactionJobData GetData(string name)
		{
			FactionJobData item = null;
			nameDict.TryGetValue(name, out item);
			return item;
		}
		public override T GetData<T>(string name)
		{
			return TryGetData(name) as T;
		}
		/// <summary>
		/// A key like "15" is read as an id; a key that int.TryParse rejects is read as a name.
		/// </summary>
		public FactionJobData TryGetData(string idOrName)
		{
			int id = -1;
			if(int.TryParse(idOrName, out id))
				return GetData(id);
			else
				return GetData(idOrName);
		}
		public override Type GetDataType()
		{
			return typeof(FactionJobData);
		}
		/// <summary>
		/// Unknown patch keys are ignored, and new rows go into both indexes and onto the end of
		/// the array.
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
				var newDataList = new List<FactionJobData>(this.FactionJobData);
				foreach(var each in baseDataClassPatch.newData){
					FactionJobData newData = new FactionJobData();
					JsonConvert.PopulateObject(each, newData, GetJsonSerializerSettings());
					data[newData.Uid] = newData;
					nameDict[newData.UName] = newData;
					newDataList.Add(newData);
				}
				this.FactionJobData = newDataList.ToArray();
			}
			#endregion

		}
		public override void AddData(BaseDataStorageClass newData) {
			data[newData.Uid] = newData as FactionJobData;
			nameDict[newData.UName] = newData as FactionJobData;
		}
		/// <summary>
		/// Removes the job from both indexes only; defaultJobDict entries pointing at its Uid
		/// remain until OnPostAllDataGenerated runs again.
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
					foreach(var each in FactionJobData)
					{
						//将自己的ref添加进势力中去
						each.Faction.GetData()?.Jobs.AddRefName(each.UName);
					}

					//构建一个反向查找的字典 角色=》隶属职业
					defaultJobDict = new Dictionary<int, int>();
					// Iterates data.Values rather than the array, so patched and added records are
					// included and a repeated Uid is counted once.
					foreach(var each in data.Values){
						// A job with no pool list or no refNames adds nothing to the map.
						if(each.CharacterPools != null && each.CharacterPools.refNames != null){
							foreach(var o in each.CharacterPools.refNames){
								var characterPool = GetGameData<CharacterPoolDataScriptObject>().TryGetData(o);
								// An unresolved pool name is logged and skipped, so one bad
								// reference does not stop the rest of the map from being built.
								if(characterPool == null){
									Debug.LogError($"<color=#8888ff>(建议删除)</color>职业模板【{each.UName}】配置了在角色池中无法找到的角色【{o}】");
									continue;
								}
								// When two jobs list the same pool, the job met later in
								// data.Values wins. For example, if jobs 3 and 8 both list pool
								// 20, the map ends with either 20→3 or 20→8, depending on
								// enumeration order.
								defaultJobDict[characterPool.Uid] = each.Uid;
							}
						}
					}
		}
		/// <summary>
		/// 角色=》默认隶属职业
		/// </summary>
		[ShowInInspector]
		public Dictionary<int, int> defaultJobDict = new Dictionary<int, int>();

	}
	#endregion
}
