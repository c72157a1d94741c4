/*
 * Holds the table of team-membership records. JSON fills the array, and GenerateData indexes it
 * into a Uid dictionary and a UName dictionary that every lookup reads. TryGetData sends a key
 * that parses as an integer to the Uid lookup and any other key to the name lookup. PathchData
 * updates existing records in place and appends new ones to both the dictionaries and the array,
 * while AddData and RemoveData touch only the dictionaries.
 */
using GamePlugins.InspectorEnhance;
 
using System.Collections.Generic;
using UnityEngine;
using System;
using GamePlugins.DataUtility;
using Newtonsoft.Json;
 
namespace GameData
{
    public class CharacterTeamMemberExtendDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterTeamMemberExtendData")] public CharacterTeamMemberExtendData[] CharacterTeamMemberExtendData;
        /// <summary>
        /// Empties the array and both dictionaries; until data is loaded again, every lookup
        /// returns null.
        /// </summary>
        protected override void Clear()
        {
 
 
            CharacterTeamMemberExtendData = new CharacterTeamMemberExtendData[0];
            data = new Dictionary<int, CharacterTeamMemberExtendData>();
            nameDict = new Dictionary<string, CharacterTeamMemberExtendData>();
        }
        protected override void GenerateData()
        {
            // Rebuilds only data and reuses nameDict, so stale names stay until a record with the
            // same UName replaces them.
            data = new Dictionary<int, CharacterTeamMemberExtendData>();
            foreach (var d in CharacterTeamMemberExtendData)
            {
                // The indexer assignment means a duplicate Uid or UName silently keeps the last
                // record in the array.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
 
            }
        }
        public CharacterTeamMemberExtendData GetData(int id)
        {
 
            CharacterTeamMemberExtendData result = null;
            data.TryGetValue(id, out result);
            return result;
 
        }
        public CharacterTeamMemberExtendData GetData(string name)
        {
 
            CharacterTeamMemberExtendData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
 
        }
        public override T GetData<T>(string name){
 
            return TryGetData(name) as T;
 
        }
        public CharacterTeamMemberExtendData TryGetData(string idOrName)
        {
            int id = -1;
            // Numeric-looking keys never reach the name lookup, so a UName such as "7" is found
            // only through Uid 7.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
 
        public override Type GetDataType()
        {
            return typeof(CharacterTeamMemberExtendData);
        }
 
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // An unknown key returns null and that patch entry is skipped.
                    var config = TryGetData(patcher.key);
                    if (config != null)
                    {
                        config.Patch(patcher.json);
                        // Refreshes the name index after patching, but it never removes the
                        // previous name or re-keys data by Uid.
                        nameDict[config.UName] = config;
                    }
 
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<CharacterTeamMemberExtendData>(CharacterTeamMemberExtendData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var config = new CharacterTeamMemberExtendData();
                    Newtonsoft.Json.JsonConvert.PopulateObject(json, config, BaseDataClass.GetJsonSerializerSettings());
                    // A reused Uid or UName overwrites the earlier record in the dictionaries,
                    // while both records remain in the array.
                    data[config.Uid] = config;
                    nameDict[config.UName] = config;
                    list.Add(config);
 
                }
                // Swaps in the grown array so that a later GenerateData keeps the new records.
                CharacterTeamMemberExtendData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // The array is left as it is, so a record added here is lost from data on the next
            // GenerateData.
            data[newData.Uid] = newData as CharacterTeamMemberExtendData;
            nameDict[newData.UName] = newData as CharacterTeamMemberExtendData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, CharacterTeamMemberExtendData> data = new Dictionary<int, CharacterTeamMemberExtendData>();
        public Dictionary<string, CharacterTeamMemberExtendData> nameDict = new Dictionary<string, CharacterTeamMemberExtendData>();
    }
}
