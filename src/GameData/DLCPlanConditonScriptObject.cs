/*
 * Holds the DLCPlanConditon rows read from JSON and serves them by Uid or by UName through two
 * dictionaries. After loading, GenerateData fills the indexes. Later, PathchData edits rows in
 * place and appends new ones, while AddData and RemoveData adjust only the indexes. Lookups return
 * null rather than throwing when a key is absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCPlanConditonScriptObject : BaseDataClass {
	[ JsonProperty("DLCPlanConditon") ]
	public DLCPlanConditon[] DLCPlanConditon;

	protected override void Clear(){
		DLCPlanConditon = new DLCPlanConditon[0];
		data = new Dictionary<int, DLCPlanConditon>();
		nameDict = new Dictionary<string, DLCPlanConditon>();
	}
	
	protected override void GenerateData() {
		data = new Dictionary<int, DLCPlanConditon>();
		foreach(var value in DLCPlanConditon) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCPlanConditon GetData(int id) {
		data.TryGetValue(id, out DLCPlanConditon result);
		return result;
	}
	
	public DLCPlanConditon GetData(string name) {
		nameDict.TryGetValue(name, out DLCPlanConditon result);
		return result;
	}
	
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	public DLCPlanConditon TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCPlanConditon);
	}
	
	/// <summary>
	/// Runs in two passes. First, existing rows named by key (a Uid string or a UName) are patched
	/// in place and registered again under their possibly new UName; the old name key is left in
	/// nameDict, and unknown keys are skipped. Then each newData JSON string becomes a fresh row,
	/// which replaces any row with the same Uid or UName in both dictionaries and is appended to a
	/// copy of the array.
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
			List<DLCPlanConditon> dLCPlanConditonList = new List<DLCPlanConditon>(DLCPlanConditon);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCPlanConditon();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCPlanConditonList.Add(data);
			}
			DLCPlanConditon = dLCPlanConditonList.ToArray();
		}
	}

	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCPlanConditon;
		nameDict[newData.UName] = newData as DLCPlanConditon;
	}

	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCPlanConditon> data = new Dictionary<int, DLCPlanConditon>();
	public Dictionary<string, DLCPlanConditon> nameDict = new Dictionary<string, DLCPlanConditon>();
}
}
