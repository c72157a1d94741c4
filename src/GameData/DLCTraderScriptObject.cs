/*
 * Keeps the DLCTrader rows from JSON and the two dictionaries that find them by Uid or by UName.
 * Loading fills the array, and GenerateData then indexes it. PathchData, AddData and RemoveData
 * change the set afterwards, and the GetData overloads read from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

public class DLCTraderScriptObject : BaseDataClass {
	[ JsonProperty("DLCTrader") ]
	public DLCTrader[] DLCTrader;

	/// <summary>
	/// Clear leaves fresh empty containers rather than null, so lookups and the newData pass of
	/// PathchData still work after it.
	/// </summary>
	protected override void Clear(){
		DLCTrader = new DLCTrader[0];
		data = new Dictionary<int, DLCTrader>();
		nameDict = new Dictionary<string, DLCTrader>();
	}
	
	protected override void GenerateData() {
		data = new Dictionary<int, DLCTrader>();
		foreach(var value in DLCTrader) {
			data[value.Uid] = value;
			nameDict[value.UName] = value;
		}
	}
	
	public DLCTrader GetData(int id) {
		data.TryGetValue(id, out DLCTrader result);
		return result;
	}
	
	public DLCTrader GetData(string name) {
		nameDict.TryGetValue(name, out DLCTrader result);
		return result;
	}
	
	public override T GetData<T>(string name) {
		return TryGetData(name) as T;
	}

	public DLCTrader TryGetData(string idOrName) {
		if(int.TryParse(idOrName,out int uid))
			return GetData(uid);
		else
			return GetData(idOrName);
	}
	
	public override Type GetDataType(){
		return typeof(DLCTrader);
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
			List<DLCTrader> dLCTraderList = new List<DLCTrader>(DLCTrader);
			foreach(var newData in baseDataClassPatch.newData){
				var data = new DLCTrader();
				JsonConvert.PopulateObject(newData, data, GameData.BaseDataClass.GetJsonSerializerSettings());
				this.data[data.Uid] = data;
				nameDict[data.UName] = data;
				dLCTraderList.Add(data);
			}
			DLCTrader = dLCTraderList.ToArray();
		}
	}

	public override void AddData(BaseDataStorageClass newData){
		data[newData.Uid] = newData as DLCTrader;
		nameDict[newData.UName] = newData as DLCTrader;
	}

	/// <summary>
	/// Removes by the Uid and UName the passed object carries now. If its UName changed after it
	/// was indexed, the old name key stays, and keys that are missing are ignored.
	/// </summary>
	public override void RemoveData(BaseDataStorageClass newData){
		data.Remove(newData.Uid);
		nameDict.Remove(newData.UName);
	}

	public Dictionary<int, DLCTrader> data = new Dictionary<int, DLCTrader>();
	public Dictionary<string, DLCTrader> nameDict = new Dictionary<string, DLCTrader>();
}
}
