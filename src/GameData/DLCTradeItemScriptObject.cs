/*
 * Holds the DLCTradeItem array from JSON together with two lookup dictionaries keyed by Uid and by
 * UName. Callers can pass either key as a string to TryGetData or GetData<T>. PathchData applies
 * JSON patches to existing rows before it adds new ones. AddData and RemoveData keep the
 * dictionaries in step with single rows.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCTradeItemScriptObject : BaseDataClass {
	[ JsonProperty("DLCTradeItem") ]
	public DLCTradeItem[] DLCTradeItem;

	protected override void Clear(){
		DLCTradeItem = new DLCTradeItem[0];
		data = new Dictionary<int, DLCTradeItem>();
		nameDict = new Dictionary<string, DLCTradeItem>();
	}
	
	protected override void GenerateData() {
		data = new Dictionary<int, DLCTradeItem>();
		foreach(var value in DLCTradeItem) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCTradeItem GetData(int id) {
		data.TryGetValue(id, out DLCTradeItem result);
		return result;
	}
	
	public DLCTradeItem GetData(string name) {
		nameDict.TryGetValue(name, out DLCTradeItem result);
		return result;
	}
	
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	/// <summary>
	/// The parse decides the lookup: "3" finds Uid 3, while "Merchant3" goes to nameDict. A row
	/// whose UName is all digits can only be reached through GetData(string).
	/// </summary>
	public DLCTradeItem TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCTradeItem);
	}
	
	/// <summary>
	/// The patches run before any new rows are added, so a patch key can only name a row that
	/// existed when the call began. A key such as "7" or "Bench" that matches nothing is ignored
	/// without error.
	/// </summary>
	public override void PathchData(BaseDataClassPatch baseDataClassPatch){
		if(baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
			foreach(var patchData in baseDataClassPatch.patchData){
				var data = TryGetData(patchData.key);
				if(data != null){
					data.Patch(patchData.json);
					nameDict[data.UName] = data;
				}
			}
		}
		
		if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
			List<DLCTradeItem> dLCTradeItemList = new List<DLCTradeItem>(DLCTradeItem);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCTradeItem();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCTradeItemList.Add(data);
			}
			DLCTradeItem = dLCTradeItemList.ToArray();
		}
	}

	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCTradeItem;
		nameDict[newData.UName] = newData as DLCTradeItem;
	}

	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCTradeItem> data = new Dictionary<int, DLCTradeItem>();
	public Dictionary<string, DLCTradeItem> nameDict = new Dictionary<string, DLCTradeItem>();
}
}
