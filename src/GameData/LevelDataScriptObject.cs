/*
 * Keeps every LevelData row from the "LevelData" JSON array and indexes it in data by Uid and in
 * nameDict by UName. GenerateData fills the indexes from the array, the lookups read them, and
 * PathchData edits rows in place and appends new ones to both the indexes and the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class LevelDataScriptObject: BaseDataClass
    {
        [JsonProperty("LevelData")]
        public LevelData[] LevelData;
        public Dictionary<int, LevelData> data = new Dictionary<int, LevelData>();
        public Dictionary<string, LevelData> nameDict = new Dictionary<string, LevelData>();
        protected override void Clear(){
            LevelData = new LevelData[]{};
            data = new Dictionary<int, LevelData>();
            nameDict = new Dictionary<string, LevelData>();
        }
        /// <summary>
        /// Only data is recreated here, so nameDict keeps names it already held; rows are written
        /// in array order, so when two share a Uid or UName the later one is what lookups return.
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, LevelData>();
            foreach (var itemData in LevelData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public LevelData GetData(int id){
            LevelData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public LevelData GetData(string name){
            LevelData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// A key that parses as an int is treated as a Uid, anything else as a name: "12" finds Uid
        /// 12, "-3" finds Uid -3, and a row whose name is all digits cannot be reached by name
        /// through this method.
        /// </summary>
        public LevelData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (LevelData);
        }
        /// <summary>
        /// Patches run before new rows are added, so a patch key can only reach rows that existed
        /// beforehand; after a patch the row is stored again under its current UName.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch){
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patcher in baseDataClassPatch.patchData){
                    var itemData = TryGetData(patcher.key);
                    if (itemData != null){
                        itemData.Patch(patcher.json);
                        nameDict[itemData.UName] = itemData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<LevelData>(LevelData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new LevelData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.LevelData = newList.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as LevelData;
            nameDict[newData.UName] = newData as LevelData;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
