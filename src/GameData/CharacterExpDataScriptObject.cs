/*
 * Stores the CharacterExpData records loaded from JSON and serves them by Uid or by UName through
 * the data and nameDict indexes. Clear, GenerateData and PathchData keep the array and the indexes
 * in step. AddData and RemoveData change only the indexes. Every lookup goes through TryGetValue,
 * so a missing id or name yields null rather than an exception.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class CharacterExpDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterExpData")]
        public CharacterExpData[] CharacterExpData;

        public Dictionary<int, CharacterExpData> data = new Dictionary<int, CharacterExpData>();
        public Dictionary<string, CharacterExpData> nameDict = new Dictionary<string, CharacterExpData>();

        /// <summary>
        /// Empties the array and both indexes, leaving the table ready for a fresh load.
        /// </summary>
        protected override void Clear()
        {
            CharacterExpData = new CharacterExpData[0];
            data = new Dictionary<int, CharacterExpData>();
            nameDict = new Dictionary<string, CharacterExpData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, CharacterExpData>();
            // With records Uid 1 and Uid 2 in the array, GetData(2) returns the second; a repeated
            // Uid 2 later in the array would replace it.
            foreach (CharacterExpData characterexpdata in CharacterExpData)
            {
                data[characterexpdata.Uid] = characterexpdata;
                nameDict[characterexpdata.UName] = characterexpdata;
            }
        }

        /// <summary>
        /// TryGetValue leaves returnValue at null when the id is absent, which is what an unknown
        /// level id returns.
        /// </summary>
        public CharacterExpData GetData(int id)
        {
            CharacterExpData returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        public CharacterExpData GetData(string name)
        {
            CharacterExpData returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// The as cast yields null when T is not the record type, so a caller asking for the wrong
        /// type gets null, not an exception.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public CharacterExpData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(CharacterExpData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    // The key may be a number or a name; "4" patches the record with Uid 4.
                    CharacterExpData existingData = TryGetData(singleDataPatcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(singleDataPatcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            // Each newData string is a whole record in JSON; it is registered in both indexes as
            // soon as it is parsed, and the array is swapped for the grown copy after the loop.
            if(baseDataClassPatch.newData!=null && baseDataClassPatch.newData.Count>0)
            {
                List<CharacterExpData> list = new List<CharacterExpData>(CharacterExpData);
                foreach (string str in baseDataClassPatch.newData)
                {
                    CharacterExpData newItem = new CharacterExpData();
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                CharacterExpData = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CharacterExpData;
            nameDict[newData.UName] = newData as CharacterExpData;
        }

        /// <summary>
        /// Only the indexes lose the record; the array still holds it, so the next GenerateData
        /// call indexes it again.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
