/*
 * Stores the DLCCharacterLevelExtendData records from JSON, with two indexes over them: data by
 * Uid and nameDict by UName. Once GenerateData has run, GetData and TryGetData answer from the
 * indexes and return null for unknown keys. PathchData first applies JSON patches to matched
 * records and then appends new records. AddData and RemoveData keep only the indexes up to date,
 * not the array.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCCharacterLevelExtendDataScriptObject : BaseDataClass
    {
        [JsonProperty(nameof(DLCCharacterLevelExtendData))]

        public DLCCharacterLevelExtendData[] DLCCharacterLevelExtendData;

        /// <summary>
        /// Uid index; it stays empty until GenerateData or a patch fills it, so lookups made before
        /// then return null.
        /// </summary>
        public Dictionary<int, DLCCharacterLevelExtendData> data = new Dictionary<int, DLCCharacterLevelExtendData>();

        public Dictionary<string, DLCCharacterLevelExtendData> nameDict = new Dictionary<string, DLCCharacterLevelExtendData>();

        /// <summary>
        /// Resets the array to a zero-length one rather than null, so a later GenerateData or
        /// PathchData can iterate or copy it.
        /// </summary>
        protected override void Clear()
        {
            DLCCharacterLevelExtendData = new DLCCharacterLevelExtendData[0];
            data = new Dictionary<int, DLCCharacterLevelExtendData>();
            nameDict = new Dictionary<string, DLCCharacterLevelExtendData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, DLCCharacterLevelExtendData>();
            foreach (var subCharacterLevelExtendDataScriptObject in DLCCharacterLevelExtendData)
            {
                data[subCharacterLevelExtendDataScriptObject.Uid] = subCharacterLevelExtendDataScriptObject;
                nameDict[subCharacterLevelExtendDataScriptObject.UName] = subCharacterLevelExtendDataScriptObject;
            }
        }

        public DLCCharacterLevelExtendData GetData(int id)
        {
            DLCCharacterLevelExtendData r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        public DLCCharacterLevelExtendData GetData(string name)
        {
            DLCCharacterLevelExtendData r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        /// <summary>
        /// Routes through TryGetData, so name may be an id string or a UName; if the record does
        /// not convert to T, the as cast returns null.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public DLCCharacterLevelExtendData TryGetData(string idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCCharacterLevelExtendData);
        }

        /// <summary>
        /// Example: a patch keyed "3" plus new data with Uid 3 first patches existing record 3. The
        /// fresh record then replaces it in both indexes, while the array keeps both.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var pair in baseDataClassPatch.patchData)
                {
                    var tempData = TryGetData(pair.key);
                    if (tempData != null)
                    {
                        tempData.Patch(pair.json);
                        nameDict[tempData.UName] = tempData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {

                var tempList = new List<DLCCharacterLevelExtendData>(DLCCharacterLevelExtendData);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCCharacterLevelExtendData = new DLCCharacterLevelExtendData();
                    // Each string fills a default-constructed record using the shared serializer
                    // settings, so fields the JSON omits keep their default values.
                    JsonConvert.PopulateObject(item, newDLCCharacterLevelExtendData, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCCharacterLevelExtendData.Uid] = newDLCCharacterLevelExtendData;
                    nameDict[newDLCCharacterLevelExtendData.UName] = newDLCCharacterLevelExtendData;

                    tempList.Add(newDLCCharacterLevelExtendData);
                }
                DLCCharacterLevelExtendData = tempList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DLCCharacterLevelExtendData;
            nameDict[newData.UName] = newData as DLCCharacterLevelExtendData;
        }
        /// <summary>
        /// Removes the entries under the given record's Uid and UName; absent keys are ignored, and
        /// the array still holds the record.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
