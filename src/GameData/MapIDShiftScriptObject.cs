/*
 * Keeps the MapIDShift rows read from the "MapIDShift" JSON array and looks them up by Uid or
 * UName. GenerateData turns the array into the two dictionaries, TryGetData picks which one to
 * search, and PathchData applies edits and appends new rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapIDShiftScriptObject: BaseDataClass
    {
        /// <summary>
        /// The field has the same name as the row type; this.MapIDShift in GenerateData and
        /// PathchData names this field.
        /// </summary>
        [JsonProperty("MapIDShift")]
        public MapIDShift[] MapIDShift;
        public Dictionary<int, MapIDShift> data = new Dictionary<int, MapIDShift>();
        public Dictionary<string, MapIDShift> nameDict = new Dictionary<string, MapIDShift>();
        protected override void Clear(){
            MapIDShift = new MapIDShift[]{};
            data = new Dictionary<int, MapIDShift>();
            nameDict = new Dictionary<string, MapIDShift>();
        }
        /// <summary>
        /// Later rows overwrite earlier ones with the same key: with rows Uid 1 "a" and Uid 1 "b",
        /// data[1] ends as the second row while nameDict holds both names.
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, MapIDShift>();
            foreach (var itemData in this.MapIDShift){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public MapIDShift GetData(int id){
            MapIDShift returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapIDShift GetData(string name){
            MapIDShift returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// int.TryParse also accepts surrounding spaces and a sign, so " 8 " and "-8" are Uid
        /// lookups.
        /// </summary>
        public MapIDShift TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapIDShift);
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

            // Skipped when newData is null or empty; otherwise the array is copied, each JSON
            // string becomes a new row registered under its Uid and UName, and the longer array
            // replaces the old one.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<MapIDShift>(MapIDShift);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapIDShift();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapIDShift = newList.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapIDShift;
            nameDict[newData.UName] = newData as MapIDShift;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
