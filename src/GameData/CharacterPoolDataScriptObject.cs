/*
 * Holds the whole table of character templates. JSON fills the CharacterPoolData array, and
 * GenerateData builds two lookup dictionaries from it, one keyed by Uid and one by UName. Lookups
 * read those dictionaries, and TryGetData picks between them by whether the key parses as an
 * integer. PathchData, AddData and RemoveData edit the dictionaries after load, but only
 * PathchData's new records are also appended to the array. OnPostAllDataGenerated then stamps each
 * record in the array with a hash of its JSON.
 */
using GamePlugins.InspectorEnhance;
 
using System.Collections.Generic;
using UnityEngine;
using System;
using GamePlugins.DataUtility;
using Newtonsoft.Json;
 
namespace GameData
{
    public class CharacterPoolDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterPoolData")] public CharacterPoolData[] CharacterPoolData;
        /// <summary>
        /// Resets to an empty array and empty dictionaries, so GetData returns null and
        /// GenerateData iterates nothing until new data is loaded.
        /// </summary>
        protected override void Clear()
        {
 
            CharacterPoolData = new CharacterPoolData[0];
            data = new Dictionary<int, CharacterPoolData>();
            nameDict = new Dictionary<string, CharacterPoolData>();
 
        }
        protected override void GenerateData()
        {
            // Only data is rebuilt here; nameDict is kept, so names from an earlier pass survive
            // unless a record with the same UName overwrites them.
            data = new Dictionary<int, CharacterPoolData>();
            foreach (var d in CharacterPoolData)
            {
                // The indexer overwrites instead of throwing as Add would, so on a duplicate Uid
                // or UName the later record in the array wins.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
 
            }
        }
 
        public CharacterPoolData GetData(int id)
        {
 
            CharacterPoolData result = null;
            data.TryGetValue(id, out result);
            return result;
 
        }
        public CharacterPoolData GetData(string name)
        {
 
            CharacterPoolData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
 
        }
        public override T GetData<T>(string name){
 
            return TryGetData(name) as T;
 
        }
 
        public CharacterPoolData TryGetData(string idOrName)
        {
            // A key such as "12" is read as Uid 12 and never tried as a name, so a record whose
            // UName is all digits can only be found by its Uid.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
 
        public override Type GetDataType()
        {
            return typeof(CharacterPoolData);
        }
 
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach(var patcher in baseDataClassPatch.patchData)
                {
                    // patcher.key may be a Uid or a UName; keys that match nothing are skipped
                    // silently.
                    var config= TryGetData(patcher.key);
                    if (config != null)
                    {
                        config.Patch(patcher.json);
                        // Re-indexes the record under its current UName in case the patch changed
                        // it. The old name entry is not removed, and data is not re-keyed if the
                        // Uid changed.
                        nameDict[config.UName] = config;
                    }
 
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<CharacterPoolData>(CharacterPoolData);
                foreach(var json in baseDataClassPatch.newData)
                {
                    var config = new CharacterPoolData();
                    Newtonsoft.Json.JsonConvert.PopulateObject(json,config,BaseDataClass.GetJsonSerializerSettings());
                    // A new record whose Uid or UName is already in use replaces the old one in
                    // the dictionaries, while the array keeps both.
                    data[config.Uid] = config;
                    nameDict[config.UName] = config;
                    list.Add(config);
 
                }
                // Because the array is replaced, OnPostAllDataGenerated and any later GenerateData
                // also see the added records.
                CharacterPoolData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Writes only to the dictionaries and leaves the array unchanged, so a later
            // GenerateData drops this record from data.
            data[newData.Uid] = newData as CharacterPoolData;
            nameDict[newData.UName] = newData as CharacterPoolData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
 
        public override void OnPostAllDataGenerated()
        {
            foreach(var d in CharacterPoolData)
            {
                string s= JsonConvert.SerializeObject(d);
                // Equal JSON text gives an equal Hash within one run.
                d.Hash = s.GetHashCode();
            }
            base.OnPostAllDataGenerated();
        }
 
        public Dictionary<int, CharacterPoolData> data = new Dictionary<int, CharacterPoolData>();
        public Dictionary<string, CharacterPoolData> nameDict = new Dictionary<string, CharacterPoolData>();
    }
}
