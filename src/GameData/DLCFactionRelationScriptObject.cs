/*
 * Holds the DLCFactionRelation records parsed from JSON and indexes each record twice, by Uid in
 * data and by UName in nameDict. Lookups read only these indexes, so they see records only after
 * GenerateData, PathchData or AddData has put them there. PathchData changes matched records, then
 * appends new ones to the array and both indexes. AddData and RemoveData alter the indexes alone.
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
    public class DLCFactionRelationScriptObject : BaseDataClass
    {
        [JsonProperty(nameof(DLCFactionRelation))]

        public DLCFactionRelation[] DLCFactionRelation;

        /// <summary>
        /// Maps Uid to record; a missing Uid yields null from GetData rather than an exception.
        /// </summary>
        public Dictionary<int, DLCFactionRelation> data = new Dictionary<int, DLCFactionRelation>();

        public Dictionary<string, DLCFactionRelation> nameDict = new Dictionary<string, DLCFactionRelation>();

        protected override void Clear()
        {
            DLCFactionRelation = new DLCFactionRelation[0];
            data = new Dictionary<int, DLCFactionRelation>();
            nameDict = new Dictionary<string, DLCFactionRelation>();
        }

        protected override void GenerateData()
        {
            // Only data is recreated here; nameDict keeps any keys it held before, including keys
            // for records no longer in the array.
            data = new Dictionary<int, DLCFactionRelation>();
            foreach (var subFactionRelationScriptObject in DLCFactionRelation)
            {
                data[subFactionRelationScriptObject.Uid] = subFactionRelationScriptObject;
                nameDict[subFactionRelationScriptObject.UName] = subFactionRelationScriptObject;
            }
        }

        public DLCFactionRelation GetData(int id)
        {
            DLCFactionRelation r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        public DLCFactionRelation GetData(string name)
        {
            DLCFactionRelation r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        /// <summary>
        /// Delegates to TryGetData and casts with as, so a wrong T gives null instead of throwing.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public DLCFactionRelation TryGetData(string idOrName)
        {
            int id = -1;
            // "12" parses and is looked up only in data; "12a" fails to parse and is looked up as
            // a name; an unmatched key in either index returns null.
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCFactionRelation);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var pair in baseDataClassPatch.patchData)
                {
                    // Unknown keys return null and the patch entry is skipped without error.
                    var tempData = TryGetData(pair.key);
                    if (tempData != null)
                    {
                        tempData.Patch(pair.json);
                        // Keeps the name index pointing at the record after Patch, which may have
                        // changed UName; the key under the old name remains.
                        nameDict[tempData.UName] = tempData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {

                var tempList = new List<DLCFactionRelation>(DLCFactionRelation);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCFactionRelation = new DLCFactionRelation();
                    // Each JSON string becomes a new record built with the shared serializer
                    // settings, so omitted fields keep their defaults.
                    JsonConvert.PopulateObject(item, newDLCFactionRelation, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCFactionRelation.Uid] = newDLCFactionRelation;
                    nameDict[newDLCFactionRelation.UName] = newDLCFactionRelation;

                    tempList.Add(newDLCFactionRelation);
                }
                DLCFactionRelation = tempList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // Both index writes use the same cast, so a non-matching record is stored as null
            // under both of its keys.
            data[newData.Uid] = newData as DLCFactionRelation;
            nameDict[newData.UName] = newData as DLCFactionRelation;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
