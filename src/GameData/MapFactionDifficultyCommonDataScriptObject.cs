/*
 * Loads the "MapFactionDifficultyCommonData" JSON array into rows and keeps two indexes over the
 * same row objects, data by Uid and nameDict by UName. Lookups return shared references, so a row
 * changed by PathchData is changed for every holder of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionDifficultyCommonDataScriptObject: BaseDataClass
    {
        [JsonProperty("MapFactionDifficultyCommonData")]
        public MapFactionDifficultyCommonData[] MapFactionDifficultyCommonData;
        /// <summary>
        /// After GenerateData these dictionaries hold the same objects as the array; AddData and
        /// RemoveData change only the dictionaries.
        /// </summary>
        public Dictionary<int, MapFactionDifficultyCommonData> data = new Dictionary<int, MapFactionDifficultyCommonData>();
        public Dictionary<string, MapFactionDifficultyCommonData> nameDict = new Dictionary<string, MapFactionDifficultyCommonData>();
        protected override void Clear(){
            MapFactionDifficultyCommonData = new MapFactionDifficultyCommonData[]{};
            data = new Dictionary<int, MapFactionDifficultyCommonData>();
            nameDict = new Dictionary<string, MapFactionDifficultyCommonData>();
        }
        /// <summary>
        /// The array must be non-null for the foreach; keys are written in order, so duplicates
        /// resolve to the last row, e.g. two rows with Uid 5 leave the second at data[5].
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, MapFactionDifficultyCommonData>();
            foreach (var itemData in MapFactionDifficultyCommonData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        public MapFactionDifficultyCommonData GetData(int id){
            MapFactionDifficultyCommonData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public MapFactionDifficultyCommonData GetData(string name){
            MapFactionDifficultyCommonData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        /// <summary>
        /// Returns null both when nothing matches the key and when the row cannot be cast to T,
        /// because of the as cast.
        /// </summary>
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        public MapFactionDifficultyCommonData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (MapFactionDifficultyCommonData);
        }
        /// <summary>
        /// Patch keys are resolved before new rows exist, so a key naming a row from newData in the
        /// same patch is not found; after patching only the name entry is rewritten, not the Uid
        /// entry.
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
                var newList = new List<MapFactionDifficultyCommonData>(MapFactionDifficultyCommonData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new MapFactionDifficultyCommonData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.MapFactionDifficultyCommonData = newList.ToArray();
            }
        }
        /// <summary>
        /// Registers the row in both indexes only; the array is left as it was, so a later
        /// GenerateData rebuilds data without it.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as MapFactionDifficultyCommonData;
            nameDict[newData.UName] = newData as MapFactionDifficultyCommonData;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
