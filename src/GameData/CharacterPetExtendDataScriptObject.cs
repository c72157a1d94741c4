/*
 * Holds the CharacterPetExtendData records loaded from JSON and indexes them by Uid in data and by
 * UName in nameDict. Clear empties the array and the indexes. GenerateData indexes each array
 * entry. TryGetData accepts either a number or a name and returns null on a miss. PathchData first
 * patches existing records in place, then parses and appends new ones. AddData and RemoveData
 * update only the indexes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class CharacterPetExtendDataScriptObject : BaseDataClass
    {
        [JsonProperty("CharacterPetExtendData")]
        public CharacterPetExtendData[] CharacterPetExtendData;

        public Dictionary<int, CharacterPetExtendData> data = new Dictionary<int, CharacterPetExtendData>();
        public Dictionary<string, CharacterPetExtendData> nameDict = new Dictionary<string, CharacterPetExtendData>();

        protected override void Clear()
        {
            CharacterPetExtendData = new CharacterPetExtendData[0];
            data = new Dictionary<int, CharacterPetExtendData>();
            nameDict = new Dictionary<string, CharacterPetExtendData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, CharacterPetExtendData>();
            // The foreach needs a non-null array; Clear leaves an empty one, which simply indexes
            // nothing.
            foreach (CharacterPetExtendData characterpetextenddata in CharacterPetExtendData)
            {
                data[characterpetextenddata.Uid] = characterpetextenddata;
                nameDict[characterpetextenddata.UName] = characterpetextenddata;
            }
        }

        /// <summary>
        /// Returns null when no record has this Uid, since TryGetValue leaves returnValue at its
        /// default.
        /// </summary>
        public CharacterPetExtendData GetData(int id)
        {
            CharacterPetExtendData returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        public CharacterPetExtendData GetData(string name)
        {
            CharacterPetExtendData returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// The as cast yields null when T does not match the stored record type.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// "8" is looked up as Uid 8; any text that does not parse as an int, such as "Fox", is
        /// looked up in nameDict.
        /// </summary>
        public CharacterPetExtendData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(CharacterPetExtendData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    // A key matching no record leaves this entry unapplied and the loop continues.
                    CharacterPetExtendData existingData = TryGetData(singleDataPatcher.key);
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
                // positions and new ones are appended in newData order.
                List<CharacterPetExtendData> list = new List<CharacterPetExtendData>(CharacterPetExtendData);
                foreach (string str in baseDataClassPatch.newData)
                {
                    CharacterPetExtendData newItem = new CharacterPetExtendData();
                    // PopulateObject sets only the members present in the string, so omitted
                    // fields keep their C# defaults.
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                CharacterPetExtendData = list.ToArray();
            }
        }

        /// <summary>
        /// Both indexes are overwritten, so a record with an existing Uid or UName replaces the
        /// earlier entry.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as CharacterPetExtendData;
            nameDict[newData.UName] = newData as CharacterPetExtendData;
        }

        /// <summary>
        /// Only the two indexes drop the record; the CharacterPetExtendData array still lists it.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
