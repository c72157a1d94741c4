/*
 * Indexes the rows of the DLCProvince JSON array by integer Uid and by UName, and each lookup
 * gives null for an unknown key. The array is the loaded list, while data and nameDict are what
 * the GetData overloads and PathchData read. Both dictionaries start empty, so lookups return null
 * until GenerateData has run.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCProvinceScriptObject : BaseDataClass {
	[ JsonProperty("DLCProvince") ]
	public DLCProvince[] DLCProvince;

	protected override void Clear(){
		DLCProvince = new DLCProvince[0];
		data = new Dictionary<int, DLCProvince>();
		nameDict = new Dictionary<string, DLCProvince>();
	}
	
	protected override void GenerateData() {
		data = new Dictionary<int, DLCProvince>();
		foreach(var value in DLCProvince) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCProvince GetData(int id) {
		data.TryGetValue(id, out DLCProvince result);
		return result;
	}
	
	public DLCProvince GetData(string name) {
		nameDict.TryGetValue(name, out DLCProvince result);
		return result;
	}
	
	/// <summary>
	/// Delegates to TryGetData and then casts with as, so a missing key and a T other than the
	/// stored type both give null.
	/// </summary>
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	public DLCProvince TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCProvince);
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
		
		// The array is copied into a list once, new rows are appended, and the array is replaced
		// only after the loop. A new row with an existing Uid therefore sits in the array beside
		// the old one, while both dictionaries point to the new one.
		if(baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
			List<DLCProvince> dLCProvinceList = new List<DLCProvince>(DLCProvince);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCProvince();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCProvinceList.Add(data);
			}
			DLCProvince = dLCProvinceList.ToArray();
		}
	}

	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCProvince;
		nameDict[newData.UName] = newData as DLCProvince;
	}

	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCProvince> data = new Dictionary<int, DLCProvince>();
	public Dictionary<string, DLCProvince> nameDict = new Dictionary<string, DLCProvince>();
}
}
