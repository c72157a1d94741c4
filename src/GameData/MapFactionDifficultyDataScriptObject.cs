/*
 * Indexes the rows of the "MapFactionDifficultyData" JSON array by Uid in data and by UName in
 * nameDict, so callers can fetch a faction's difficulty row with either an id or a name. The array
 * is the loaded source, GenerateData derives the dictionaries from it, and later edits come from
 * PathchData, AddData and RemoveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionDifficultyDataScriptObject: BaseDataClass
    {
        [JsonProperty("MapFactionDifficultyData")]
        public MapFactionDifficultyData[] MapFactionDifficultyData;
        public Dictionary<int, MapFactionDifficultyData> data = new Dictionary<int, MapFactionDifficultyData>();
        public Dictionary<string, MapFactionDifficultyData> nameDict = new Dictionary<string, MapFactionDifficultyData>();
        protected override void Clear(){
            MapFactionDifficultyData = new MapFactionDifficultyData[]{};
            data = new Dictionary<int, MapFactionDifficultyData>();
            nameDict = new Dictionary<string, MapFactionDifficultyData>();
        }
        /// <summary>
        /// Rebuilds the Uid index from scratch but writes names into the existing nameDict, so a
        /// name entered earlier by AddData or a previous pass stays findable.
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, MapFactionDifficultyData>();
            foreach (var itemData in MapFactionDifficultyData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        /// <summary>
        /// Returns null for an unknown id instead of throwing, because TryGetValue leaves
        /// returnData at its default.
        /// </summary>
        public MapFactionDifficultyData GetData(int id){
            MapFactionDifficultyData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapFactionDifficultyData GetData(string name){
            MapFactionDifficultyData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// A key such as "42" is always read as a Uid, never as a name; only strings that fail
        /// int.TryParse, such as "north", reach nameDict.
        /// </summary>
        public MapFactionDifficultyData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapFactionDifficultyData);
        }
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

            // New rows are created empty and filled by JsonConvert.PopulateObject with the
            // settings from GetJsonSerializerSettings, so fields absent from the JSON keep their
            // default values.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<MapFactionDifficultyData>(MapFactionDifficultyData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapFactionDifficultyData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapFactionDifficultyData = newList.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapFactionDifficultyData;
            nameDict[newData.UName] = newData as MapFactionDifficultyData;
        }
        /// <summary>
        /// Removes whatever rows the given object's Uid and UName keys currently point to, even if
        /// those are other objects; the array keeps the row.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
