/*
 * Indexes the MapIDToCabIconConfig rows from the JSON array of the same name so a carriage icon
 * row can be fetched by Uid or UName. The array, data and nameDict are shared by GenerateData, the
 * lookups and the editing methods, and PathchData, AddData and RemoveData change them after
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapIDToCabIconConfigScriptObject: BaseDataClass
    {
        [JsonProperty("MapIDToCabIconConfig")]
        public MapIDToCabIconConfig[] MapIDToCabIconConfig;
        public Dictionary<int, MapIDToCabIconConfig> data = new Dictionary<int, MapIDToCabIconConfig>();
        public Dictionary<string, MapIDToCabIconConfig> nameDict = new Dictionary<string, MapIDToCabIconConfig>();
        protected override void Clear(){
            MapIDToCabIconConfig = new MapIDToCabIconConfig[]{};
            data = new Dictionary<int, MapIDToCabIconConfig>();
            nameDict = new Dictionary<string, MapIDToCabIconConfig>();
        }
        /// <summary>
        /// Needs the array filled first; before any GenerateData or AddData both dictionaries are
        /// empty and GetData returns null for every key.
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, MapIDToCabIconConfig>();
            foreach (var itemData in this.MapIDToCabIconConfig){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public MapIDToCabIconConfig GetData(int id){
            MapIDToCabIconConfig returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapIDToCabIconConfig GetData(string name){
            MapIDToCabIconConfig returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// Example: "100" looks up Uid 100 in data, while "cab_icon" and "12abc" fail int.TryParse
        /// and are looked up in nameDict.
        /// </summary>
        public MapIDToCabIconConfig TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapIDToCabIconConfig);
        }
        /// <summary>
        /// Patches edit the matched rows in place; the row is written back under its UName, which
        /// covers a patch that changed the name, while the old name key is left as it was.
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

            // Arrays cannot grow, so the rows go into a List; new rows are added after the
            // existing ones and the array field is replaced once, at the end.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<MapIDToCabIconConfig>(MapIDToCabIconConfig);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapIDToCabIconConfig();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapIDToCabIconConfig = newList.ToArray();
            }
        }
        /// <summary>
        /// AddData and RemoveData work only on data and nameDict, so their changes never show in
        /// the array that later patches extend.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapIDToCabIconConfig;
            nameDict[newData.UName] = newData as MapIDToCabIconConfig;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
