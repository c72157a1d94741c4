/*
 * Keeps the DLCFactionJob table from JSON: the record array, a Uid index in data and a UName index
 * in nameDict. GenerateData builds the indexes, and the getters read them and return null on a
 * miss. TryGetData lets a caller pass either an id string or a name. PathchData updates matched
 * records and appends new ones, while AddData and RemoveData leave the array unchanged.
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
    public class DLCFactionJobScriptObject : BaseDataClass
    {
        [JsonProperty(nameof(DLCFactionJob))]

        public DLCFactionJob[] DLCFactionJob;

        public Dictionary<int, DLCFactionJob> data = new Dictionary<int, DLCFactionJob>();

        public Dictionary<string, DLCFactionJob> nameDict = new Dictionary<string, DLCFactionJob>();

        /// <summary>
        /// Empties the array and both indexes, so every lookup returns null until data is loaded
        /// again.
        /// </summary>
        protected override void Clear()
        {
            DLCFactionJob = new DLCFactionJob[0];
            data = new Dictionary<int, DLCFactionJob>();
            nameDict = new Dictionary<string, DLCFactionJob>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, DLCFactionJob>();
            foreach (var subFactionJobScriptObject in DLCFactionJob)
            {
                data[subFactionJobScriptObject.Uid] = subFactionJobScriptObject;
                nameDict[subFactionJobScriptObject.UName] = subFactionJobScriptObject;
            }
        }

        /// <summary>
        /// Uses only the Uid index; an unknown id returns null rather than throwing.
        /// </summary>
        public DLCFactionJob GetData(int id)
        {
            DLCFactionJob r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        /// <summary>
        /// Requires an exact, case-sensitive match on UName; a null name makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public DLCFactionJob GetData(string name)
        {
            DLCFactionJob r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public DLCFactionJob TryGetData(string idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCFactionJob);
        }

        /// <summary>
        /// Example: a patch holding key "Guard" and one newData string first patches the record
        /// named Guard, if present. It then adds the new record to both indexes and to the array.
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

                var tempList = new List<DLCFactionJob>(DLCFactionJob);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCFactionJob = new DLCFactionJob();
                    JsonConvert.PopulateObject(item, newDLCFactionJob, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCFactionJob.Uid] = newDLCFactionJob;
                    // A new record whose Uid or UName is already taken replaces the old record in
                    // that index only; the array keeps both.
                    nameDict[newDLCFactionJob.UName] = newDLCFactionJob;

                    tempList.Add(newDLCFactionJob);
                }
                DLCFactionJob = tempList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DLCFactionJob;
            nameDict[newData.UName] = newData as DLCFactionJob;
        }
        /// <summary>
        /// Dictionary.Remove ignores missing keys, so removing a record that is not indexed does
        /// nothing.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
