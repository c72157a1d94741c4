/*
 * Holds all MapBuildingKitData rows from the "MapBuildingKitData" JSON array and serves them by
 * Uid through data or by UName through nameDict. Both dictionaries start empty, so until
 * GenerateData or AddData has filled them every GetData returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapBuildingKitDataScriptObject: BaseDataClass
    {
        [JsonProperty("MapBuildingKitData")]
        public MapBuildingKitData[] MapBuildingKitData;
        public Dictionary<int, MapBuildingKitData> data = new Dictionary<int, MapBuildingKitData>();
        public Dictionary<string, MapBuildingKitData> nameDict = new Dictionary<string, MapBuildingKitData>();
        /// <summary>
        /// Empties the array as well as both dictionaries, so after Clear every lookup returns null
        /// until rows are added again.
        /// </summary>
        protected override void Clear(){
            MapBuildingKitData = new MapBuildingKitData[]{};
            data = new Dictionary<int, MapBuildingKitData>();
            nameDict = new Dictionary<string, MapBuildingKitData>();
        }
        protected override void GenerateData(){
            data = new Dictionary<int, MapBuildingKitData>();
            foreach (var itemData in MapBuildingKitData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public MapBuildingKitData GetData(int id){
            MapBuildingKitData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapBuildingKitData GetData(string name){
            MapBuildingKitData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// int.TryParse decides the route: "7" and "+7" both reach GetData(7), while "kit_a" falls
        /// through to the name table.
        /// </summary>
        public MapBuildingKitData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapBuildingKitData);
        }
        /// <summary>
        /// Each patch entry is matched with TryGetData, so its key may be a Uid or a name; keys
        /// that match nothing are skipped without error.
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

            // The array is copied into a list, every new JSON object is populated into a fresh row
            // with the shared serializer settings and registered in both dictionaries, then the
            // list replaces the array, so earlier rows keep their positions and new ones follow.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<MapBuildingKitData>(MapBuildingKitData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapBuildingKitData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapBuildingKitData = newList.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapBuildingKitData;
            nameDict[newData.UName] = newData as MapBuildingKitData;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
