/*
 * Keeps the CharacterNamePoolData records from the CharacterNamePoolData JSON array, with an index
 * by Uid and one by UName. Clear resets everything, and GenerateData indexes the array. The
 * lookups resolve a number or a name to a record, or to null on a miss. PathchData edits existing
 * records in place, then parses and appends new ones. AddData and RemoveData edit the indexes
 * directly without touching the array.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class CharacterNamePoolDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterNamePoolData")]
        public CharacterNamePoolData[] CharacterNamePoolData;

        /// <summary>
        /// Uid to record, replaced by a new dictionary on every GenerateData call.
        /// </summary>
        public Dictionary<int, CharacterNamePoolData> data = new Dictionary<int, CharacterNamePoolData>();
        /// <summary>
        /// UName to record, written by GenerateData, PathchData and AddData.
        /// </summary>
        public Dictionary<string, CharacterNamePoolData> nameDict = new Dictionary<string, CharacterNamePoolData>();

        protected override void Clear()
        {
            CharacterNamePoolData = new CharacterNamePoolData[0];
            data = new Dictionary<int, CharacterNamePoolData>();
            nameDict = new Dictionary<string, CharacterNamePoolData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, CharacterNamePoolData>();
            // Indexing follows array order, so with two pools both named "Common", nameDict keeps
            // the later one.
            foreach (CharacterNamePoolData characternamepooldata in CharacterNamePoolData)
            {
                data[characternamepooldata.Uid] = characternamepooldata;
                nameDict[characternamepooldata.UName] = characternamepooldata;
            }
        }

        public CharacterNamePoolData GetData(int id)
        {
            CharacterNamePoolData returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// An unknown name returns null; a null name makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public CharacterNamePoolData GetData(string name)
        {
            CharacterNamePoolData returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A pool named by digits, such as "12", can only be reached by GetData(string) directly,
        /// because TryGetData sends "12" to the Uid lookup.
        /// </summary>
        public CharacterNamePoolData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(CharacterNamePoolData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    // The patch targets an existing pool by id or name; keys matching no pool are
                    // skipped without error.
                    CharacterNamePoolData existingData = TryGetData(singleDataPatcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(singleDataPatcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if(baseDataClassPatch.newData!=null && baseDataClassPatch.newData.Count>0)
            {
                List<CharacterNamePoolData> list = new List<CharacterNamePoolData>(CharacterNamePoolData);
                foreach (string str in baseDataClassPatch.newData)
                {
                    CharacterNamePoolData newItem = new CharacterNamePoolData();
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                // The array is replaced once, after all new pools are parsed, so it grows by
                // exactly newData.Count entries.
                CharacterNamePoolData = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CharacterNamePoolData;
            nameDict[newData.UName] = newData as CharacterNamePoolData;
        }

        /// <summary>
        /// Absent keys are ignored by Dictionary.Remove, so a second removal of the same record
        /// does nothing.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
