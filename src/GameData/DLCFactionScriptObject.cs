/*
 * Manages the DLCFaction table: the JSON array of faction records and two indexes, data by Uid and
 * nameDict by UName. GenerateData builds the indexes, and GetData, TryGetData and GetData<T> read
 * them, returning null on a miss. PathchData patches known records before appending new ones.
 * AddData and RemoveData keep the indexes current without touching the array.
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
    public class DLCFactionScriptObject : BaseDataClass
    {
        [JsonProperty(nameof(DLCFaction))]

        public DLCFaction[] DLCFaction;

        /// <summary>
        /// Uid index; the last record written for a given Uid is the one returned.
        /// </summary>
        public Dictionary<int, DLCFaction> data = new Dictionary<int, DLCFaction>();

        public Dictionary<string, DLCFaction> nameDict = new Dictionary<string, DLCFaction>();

        protected override void Clear()
        {
            DLCFaction = new DLCFaction[0];
            data = new Dictionary<int, DLCFaction>();
            nameDict = new Dictionary<string, DLCFaction>();
        }

        /// <summary>
        /// Walks the array in order, so a later record sharing a Uid or UName overwrites an earlier
        /// one in that index.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, DLCFaction>();
            foreach (var subFactionScriptObject in DLCFaction)
            {
                data[subFactionScriptObject.Uid] = subFactionScriptObject;
                nameDict[subFactionScriptObject.UName] = subFactionScriptObject;
            }
        }

        public DLCFaction GetData(int id)
        {
            DLCFaction r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        public DLCFaction GetData(string name)
        {
            DLCFaction r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Int32.TryParse decides the index: "7" or "-7" looks up Uid 7 or -7, while a name such as
        /// "Camp" looks up nameDict. A UName made only of digits cannot be found this way.
        /// </summary>
        public DLCFaction TryGetData(string idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCFaction);
        }

        /// <summary>
        /// Runs in two phases, patching existing records first and adding new records second, so a
        /// patch cannot target a record introduced in the same call.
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
                        // Re-indexes the record by its current UName after patching; any entry
                        // under its former name stays in nameDict.
                        nameDict[tempData.UName] = tempData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {

                var tempList = new List<DLCFaction>(DLCFaction);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCFaction = new DLCFaction();
                    JsonConvert.PopulateObject(item, newDLCFaction, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCFaction.Uid] = newDLCFaction;
                    nameDict[newDLCFaction.UName] = newDLCFaction;

                    tempList.Add(newDLCFaction);
                }
                // The array is rebuilt from the copy, old records first and new ones after, only
                // once the whole loop completes.
                DLCFaction = tempList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DLCFaction;
            nameDict[newData.UName] = newData as DLCFaction;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
