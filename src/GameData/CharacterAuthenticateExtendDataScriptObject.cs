/*
 * Owns the CharacterAuthenticateExtendData records and two lookup indexes over them, by Uid in
 * data and by UName in nameDict. Loading follows the base class's cycle: Clear empties everything
 * and GenerateData fills the indexes from the array. After that, TryGetData routes a string to the
 * id or name lookup. PathchData works in two phases, in-place edits first and then appended
 * records. The indexes and the array are written separately, so they only agree where the code
 * updates both.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class CharacterAuthenticateExtendDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterAuthenticateExtendData")]
        public CharacterAuthenticateExtendData[] CharacterAuthenticateExtendData;

        /// <summary>
        /// Uid index, filled by GenerateData, by AddData and by the new-record phase of PathchData.
        /// </summary>
        public Dictionary<int, CharacterAuthenticateExtendData> data = new Dictionary<int, CharacterAuthenticateExtendData>();
        /// <summary>
        /// UName index; PathchData also writes it again for each patched record.
        /// </summary>
        public Dictionary<string, CharacterAuthenticateExtendData> nameDict = new Dictionary<string, CharacterAuthenticateExtendData>();

        protected override void Clear()
        {
            CharacterAuthenticateExtendData = new CharacterAuthenticateExtendData[0];
            data = new Dictionary<int, CharacterAuthenticateExtendData>();
            nameDict = new Dictionary<string, CharacterAuthenticateExtendData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, CharacterAuthenticateExtendData>();
            foreach (CharacterAuthenticateExtendData characterauthenticateextenddata in CharacterAuthenticateExtendData)
            {
                data[characterauthenticateextenddata.Uid] = characterauthenticateextenddata;
                nameDict[characterauthenticateextenddata.UName] = characterauthenticateextenddata;
            }
        }

        public CharacterAuthenticateExtendData GetData(int id)
        {
            CharacterAuthenticateExtendData returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Dictionary.TryGetValue throws ArgumentNullException on a null key, so a null name fails
        /// here instead of returning null.
        /// </summary>
        public CharacterAuthenticateExtendData GetData(string name)
        {
            CharacterAuthenticateExtendData returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// int.TryParse returns false for null, empty or non-numeric text, so those fall to the
        /// name lookup; "-3" parses and is looked up as Uid -3.
        /// </summary>
        public CharacterAuthenticateExtendData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(CharacterAuthenticateExtendData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    CharacterAuthenticateExtendData existingData = TryGetData(singleDataPatcher.key);
                    if (existingData != null)
                    {
                        // Patch edits the stored object itself, so any index holding it sees the
                        // change; writing nameDict again makes the record reachable under the
                        // UName it has after patching.
                        existingData.Patch(singleDataPatcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if(baseDataClassPatch.newData!=null && baseDataClassPatch.newData.Count>0)
            {
                List<CharacterAuthenticateExtendData> list = new List<CharacterAuthenticateExtendData>(CharacterAuthenticateExtendData);
                foreach (string str in baseDataClassPatch.newData)
                {
                    CharacterAuthenticateExtendData newItem = new CharacterAuthenticateExtendData();
                    // PopulateObject sets only the members present in the JSON, using this table's
                    // serializer settings, so fields the string omits keep their C# defaults.
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                // Replacing the array after the loop means GenerateData will rebuild the indexes
                // with the new records included.
                CharacterAuthenticateExtendData = list.ToArray();
            }
        }

        /// <summary>
        /// The as cast stores null under the record's keys when newData is of another type, and
        /// later lookups then return that null.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CharacterAuthenticateExtendData;
            nameDict[newData.UName] = newData as CharacterAuthenticateExtendData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
