using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.Core.ObjectPool;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    /// <summary>
    /// Table of KungfuMoveData rows, indexed by Uid and UName.
    /// </summary>
    public class KungfuMoveDataScriptObject: BaseDataClass
    {
        [JsonProperty("KungfuMoveData")]
        public KungfuMoveData[] KungfuMoveData;
        public Dictionary<int, KungfuMoveData> data = new Dictionary<int, KungfuMoveData>();
        public Dictionary<string, KungfuMoveData> nameDict = new Dictionary<string, KungfuMoveData>();
        protected override void Clear(){
            KungfuMoveData = new KungfuMoveData[]{};
            data = new Dictionary<int, KungfuMoveData>();
            nameDict = new Dictionary<string, KungfuMoveData>();
        }
        /// <summary>
        /// Builds both indexes from the array. For a duplicated key, the last row wins.
        /// </summary>
        protected override void GenerateData(){
            data = new Dictionary<int, KungfuMoveData>();
            foreach (var itemData in KungfuMoveData){
                data[itemData.Uid] = itemData;
                nameDict[itemData.UName] = itemData;
            }
        }
        /// <summary>
        /// A missing id returns null.
        /// </summary>
        public KungfuMoveData GetData(int id){
            KungfuMoveData returnData = null;
            data.TryGetValue(id, out returnData);
            return returnData;
        }
        public KungfuMoveData GetData(string name){
            KungfuMoveData returnData = null;
            nameDict.TryGetValue(name, out returnData);
            return returnData;
        }
        public override T GetData<T>(string name){
            return TryGetData(name) as T;
        }
        /// <summary>
        /// An int-parsable string is treated as a Uid, for example "42" is Uid 42. Any other string
        /// is treated as a name.
        /// </summary>
        public KungfuMoveData TryGetData(string idOrName){
            int idInt = -1;
            if(int.TryParse(idOrName, out idInt))return GetData(idInt);
            else return GetData(idOrName);
        }
        public override System.Type GetDataType(){
            return typeof (KungfuMoveData);
        }
        /// <summary>
        /// Patches existing rows first, then appends new ones. A patch key not found is ignored.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch){
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patcher in baseDataClassPatch.patchData){
                    var itemData = TryGetData(patcher.key);
                    if (itemData != null){
                        itemData.Patch(patcher.json);
                        // Refreshes the name index in case the patch renamed the row.
                        nameDict[itemData.UName] = itemData;
                    }
                }
            }

            // New rows are populated with the table's JSON settings, indexed, and appended so the
            // array includes them.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0){
                var newList = new List<KungfuMoveData>(KungfuMoveData);
                foreach (var json in baseDataClassPatch.newData){
                    var newItemData = new KungfuMoveData();
                    JsonConvert.PopulateObject(json, newItemData, GetJsonSerializerSettings());
                    data[newItemData.Uid] = newItemData;
                    nameDict[newItemData.UName] = newItemData;
                    newList.Add(newItemData);
                }
                this.KungfuMoveData = newList.ToArray();
            }
        }
        /// <summary>
        /// The as cast turns a record of another type into a stored null.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData){
            data[newData.Uid] = newData as KungfuMoveData;
            nameDict[newData.UName] = newData as KungfuMoveData;
        }
        public override void RemoveData(BaseDataStorageClass newData){
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
