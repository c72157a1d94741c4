/*
 * Keeps the DLCPlanAction rows read from JSON and indexes them two ways: by Uid in data and by
 * UName in nameDict. GenerateData builds both indexes from the array, the lookup methods read
 * them, and PathchData, AddData and RemoveData change them later. Clear empties the array and both
 * dictionaries. The array and the dictionaries are separate stores, and AddData and RemoveData
 * touch only the dictionaries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCPlanActionScriptObject : BaseDataClass {
	[ JsonProperty("DLCPlanAction") ]
	public DLCPlanAction[] DLCPlanAction;

	protected override void Clear(){
		DLCPlanAction = new DLCPlanAction[0];
		data = new Dictionary<int, DLCPlanAction>();
		nameDict = new Dictionary<string, DLCPlanAction>();
	}
	
	/// <summary>
	/// Only data is recreated here, so nameDict keeps any entries it already held. With duplicate
	/// keys the later array element wins: two rows with Uid 5 leave the second one under key 5.
	/// </summary>
	protected override void GenerateData() {
		data = new Dictionary<int, DLCPlanAction>();
		foreach(var value in DLCPlanAction) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCPlanAction GetData(int id) {
		data.TryGetValue(id, out DLCPlanAction result);
		return result;
	}
	
	public DLCPlanAction GetData(string name) {
		nameDict.TryGetValue(name, out DLCPlanAction result);
		return result;
	}
	
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	/// <summary>
	/// Any string that parses as an int is treated as a Uid, so "42" looks up Uid 42 and never a
	/// row named "42". A null string fails the parse and reaches the name dictionary, which throws
	/// on a null key.
	/// </summary>
	public DLCPlanAction TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCPlanAction);
	}
	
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
			List<DLCPlanAction> dLCPlanActionList = new List<DLCPlanAction>(DLCPlanAction);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCPlanAction();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCPlanActionList.Add(data);
			}
			DLCPlanAction = dLCPlanActionList.ToArray();
		}
	}

	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCPlanAction;
		nameDict[newData.UName] = newData as DLCPlanAction;
	}

	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCPlanAction> data = new Dictionary<int, DLCPlanAction>();
	public Dictionary<string, DLCPlanAction> nameDict = new Dictionary<string, DLCPlanAction>();
}
}
