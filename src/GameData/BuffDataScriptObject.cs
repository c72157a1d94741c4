/*
 * Holds every BuffData loaded from the BuffData JSON array and indexes it two ways: by Uid in data
 * and by UName in nameDict. Clear empties all three stores, and GenerateData fills the indexes
 * from the array. Lookups return null instead of throwing when nothing matches. PathchData edits
 * existing entries and appends new ones, while AddData and RemoveData touch only the indexes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{

    public class BuffDataScriptObject : BaseDataClass
    {
        [JsonProperty("BuffData")]
        public BuffData[] BuffData;

        public Dictionary<int, BuffData> data = new Dictionary<int, BuffData>();
        public Dictionary<string, BuffData> nameDict = new Dictionary<string, BuffData>();

        protected override void Clear()
        {
            BuffData = new BuffData[0];
            data = new Dictionary<int, BuffData>();
            nameDict = new Dictionary<string, BuffData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, BuffData>();
            // When two entries share a Uid or a UName, the later one in the array overwrites the
            // earlier one in that index.
            foreach (BuffData buffData in BuffData)
            {
                data[buffData.Uid] = buffData;
                nameDict[buffData.UName] = buffData;
            }
        }

        public BuffData GetData(int id)
        {
            BuffData returnValue = null;
            data.TryGetValue(id, out returnValue);
            return returnValue;
        }

        public BuffData GetData(string name)
        {
            BuffData returnValue = null;
            nameDict.TryGetValue(name, out returnValue);
            return returnValue;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A string that parses as an int is treated only as an id, so "105" looks up Uid 105 and
        /// never a buff named "105"; any other text goes to nameDict.
        /// </summary>
        public BuffData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(BuffData);
        }
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if(baseDataClassPatch.patchData!=null && baseDataClassPatch.patchData.Count>0)
            {
                foreach (BaseDataClassPatch.SingleDataPatcher singleDataPatcher in baseDataClassPatch.patchData)
                {
                    BuffData existingData = TryGetData(singleDataPatcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(singleDataPatcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            // New records are added only after every patch has run, so a patch entry cannot target
            // a record added in the same batch; the array is replaced once, after the loop.
            if(baseDataClassPatch.newData!=null && baseDataClassPatch.newData.Count>0)
            {
                List<BuffData> list = new List<BuffData>(BuffData);
                foreach (string str in baseDataClassPatch.newData)
                {
                    BuffData newItem = new BuffData();
                    JsonConvert.PopulateObject(str, newItem,GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                BuffData = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as BuffData;
            nameDict[newData.UName] = newData as BuffData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }

}
