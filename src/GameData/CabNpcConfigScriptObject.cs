/*
 * Keeps the CabNpcConfig records from their JSON array and indexes them by Uid in data and by
 * UName in nameDict. Clear resets all three stores, and GenerateData rebuilds the indexes from the
 * array. GetData and TryGetData then serve lookups by number or name and give null on a miss.
 * PathchData applies in-place edits and appended records from a BaseDataClassPatch. AddData and
 * RemoveData adjust the indexes by hand.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class CabNpcConfigScriptObject : BaseDataClass
    {
        [JsonProperty("CabNpcConfig")]
        public CabNpcConfig[] CabNpcConfig;

        public Dictionary<int, CabNpcConfig> data = new Dictionary<int, CabNpcConfig>();
        public Dictionary<string, CabNpcConfig> nameDict = new Dictionary<string, CabNpcConfig>();

        /// <summary>
        /// Resets the array to empty rather than null, so GenerateData's loop and PathchData's list
        /// copy still work on a cleared table.
        /// </summary>
        protected override void Clear()
        {
            CabNpcConfig = new CabNpcConfig[0];
            data = new Dictionary<int, CabNpcConfig>();
            nameDict = new Dictionary<string, CabNpcConfig>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, CabNpcConfig>();
            // Entries are indexed in array order, so if records at positions 0 and 3 both have Uid
            // 7, GetData(7) returns the one at position 3.
            foreach (CabNpcConfig cabnpcconfig in CabNpcConfig)
            {
                data[cabnpcconfig.Uid] = cabnpcconfig;
                nameDict[cabnpcconfig.UName] = cabnpcconfig;
            }
        }

        public CabNpcConfig GetData(int id)
        {
            CabNpcConfig returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        public CabNpcConfig GetData(string name)
        {
            CabNpcConfig returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Lets callers holding only the base type look records up; the as cast turns a T that does
        /// not match the stored record into null rather than an exception.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public CabNpcConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(CabNpcConfig);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    // Each key may be an id or a name, routed through TryGetData; a key that
                    // matches no record is skipped without error.
                    CabNpcConfig existingData = TryGetData(singleDataPatcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(singleDataPatcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if(baseDataClassPatch.newData!=null && baseDataClassPatch.newData.Count>0)
            {
                // The list starts as a copy of the current array, so existing records keep their
                // order and new ones follow in newData order.
                List<CabNpcConfig> list = new List<CabNpcConfig>(CabNpcConfig);
                foreach (string str in baseDataClassPatch.newData)
                {
                    CabNpcConfig newItem = new CabNpcConfig();
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                CabNpcConfig = list.ToArray();
            }
        }

        /// <summary>
        /// Both indexes are overwritten, so adding a record whose Uid or UName is already present
        /// replaces the old entry.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CabNpcConfig;
            nameDict[newData.UName] = newData as CabNpcConfig;
        }

        /// <summary>
        /// Dictionary.Remove ignores absent keys, so removing a record that was never indexed does
        /// nothing.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
