/*
 * Stores the "MapFactionInfluenceData" rows loaded from JSON and answers lookups by Uid or UName
 * through the data and nameDict dictionaries. Rows reach the dictionaries through GenerateData,
 * PathchData or AddData, and leave them through Clear, RemoveData or the rebuild of data in
 * GenerateData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionInfluenceDataScriptObject: BaseDataClass
    {
        [JsonProperty("MapFactionInfluenceData")]
        public MapFactionInfluenceData[] MapFactionInfluenceData;
        public Dictionary<int, MapFactionInfluenceData> data = new Dictionary<int, MapFactionInfluenceData>();
        public Dictionary<string, MapFactionInfluenceData> nameDict = new Dictionary<string, MapFactionInfluenceData>();
        /// <summary>
        /// Replaces all three collections with new empty ones, so code still holding the old
        /// dictionaries or array sees no change.
        /// </summary>
        protected override void Clear(){
            MapFactionInfluenceData = new MapFactionInfluenceData[]{};
            data = new Dictionary<int, MapFactionInfluenceData>();
            nameDict = new Dictionary<string, MapFactionInfluenceData>();
        }
        protected override void GenerateData(){
            // Overwrites data with a new dictionary before the loop, so a row no longer in the
            // array disappears from Uid lookups after the next GenerateData.
            data = new Dictionary<int, MapFactionInfluenceData>();
            foreach (var itemData in MapFactionInfluenceData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public MapFactionInfluenceData GetData(int id){
            MapFactionInfluenceData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapFactionInfluenceData GetData(string name){
            MapFactionInfluenceData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        /// <summary>
        /// Routes through TryGetData, so GetData&lt;T&gt;("3") searches by Uid 3; the result is
        /// null when nothing matches or the row is not a T.
        /// </summary>
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        public MapFactionInfluenceData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapFactionInfluenceData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch){
            // A patch list that is null or empty skips this step; otherwise each key is resolved
            // through TryGetData and the found row is patched in place, so every reference to it
            // sees the new values.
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
                var newList = new List<MapFactionInfluenceData>(MapFactionInfluenceData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapFactionInfluenceData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapFactionInfluenceData = newList.ToArray();
            }
        }
        /// <summary>
        /// Entries are stored under both keys, replacing any row already registered there; the
        /// array is not extended.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapFactionInfluenceData;
            nameDict[newData.UName] = newData as MapFactionInfluenceData;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
