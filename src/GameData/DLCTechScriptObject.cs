/*
 * Stores the DLCTech rows loaded from JSON and offers lookup by Uid through data and by UName
 * through nameDict. GenerateData has to run before the lookups can find anything. PathchData then
 * patches and extends the set. GetDataType reports DLCTech so callers can learn the row type
 * without knowing this class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCTechScriptObject : BaseDataClass {
	[ JsonProperty("DLCTech") ]
	public DLCTech[] DLCTech;

	protected override void Clear(){
		DLCTech = new DLCTech[0];
		data = new Dictionary<int, DLCTech>();
		nameDict = new Dictionary<string, DLCTech>();
	}
	
	protected override void GenerateData() {
		data = new Dictionary<int, DLCTech>();
		foreach(var value in DLCTech) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCTech GetData(int id) {
		data.TryGetValue(id, out DLCTech result);
		return result;
	}
	
	public DLCTech GetData(string name) {
		nameDict.TryGetValue(name, out DLCTech result);
		return result;
	}
	
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	public DLCTech TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCTech);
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
			List<DLCTech> dLCTechList = new List<DLCTech>(DLCTech);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCTech();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCTechList.Add(data);
			}
			DLCTech = dLCTechList.ToArray();
		}
	}

	/// <summary>
	/// The as cast gives null for an object that is not a DLCTech, and that null is still stored
	/// under the object's Uid and UName. Neither AddData nor RemoveData touches the DLCTech array,
	/// so a row added or removed here is seen by lookups but not by code that reads the array.
	/// </summary>
	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCTech;
		nameDict[newData.UName] = newData as DLCTech;
	}

	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCTech> data = new Dictionary<int, DLCTech>();
	public Dictionary<string, DLCTech> nameDict = new Dictionary<string, DLCTech>();
}
}
