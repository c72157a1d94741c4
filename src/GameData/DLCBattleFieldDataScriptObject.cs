/*
 * Keeps the DLCBattleFieldData records loaded from JSON, plus two lookup indexes over them: one
 * keyed by Uid and one keyed by UName. GenerateData builds the indexes from the array, and every
 * getter reads only the indexes. TryGetData picks which index to use by whether the key parses as
 * an integer. PathchData edits matched records in place and appends new ones to the array and to
 * both indexes, while AddData and RemoveData change the indexes alone.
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
    public class DLCBattleFieldDataScriptObject : BaseDataClass
    {
        /// <summary>
        /// The record array is read from and written to the JSON key "DLCBattleFieldData", and it
        /// is the only input GenerateData indexes.
        /// </summary>
        [JsonProperty(nameof(DLCBattleFieldData))]

        public DLCBattleFieldData[] DLCBattleFieldData;

        public Dictionary<int, DLCBattleFieldData> data = new Dictionary<int, DLCBattleFieldData>();

        public Dictionary<string, DLCBattleFieldData> nameDict = new Dictionary<string, DLCBattleFieldData>();

        protected override void Clear()
        {
            DLCBattleFieldData = new DLCBattleFieldData[0];
            data = new Dictionary<int, DLCBattleFieldData>();
            nameDict = new Dictionary<string, DLCBattleFieldData>();
        }

        /// <summary>
        /// The Uid index starts empty here, but records are added into nameDict as it already
        /// stands; for a repeated Uid or UName, the later record in the array wins.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, DLCBattleFieldData>();
            foreach (var subBattleFieldDataScriptObject in DLCBattleFieldData)
            {
                data[subBattleFieldDataScriptObject.Uid] = subBattleFieldDataScriptObject;
                nameDict[subBattleFieldDataScriptObject.UName] = subBattleFieldDataScriptObject;
            }
        }

        public DLCBattleFieldData GetData(int id)
        {
            DLCBattleFieldData r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        public DLCBattleFieldData GetData(string name)
        {
            DLCBattleFieldData r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Int32.TryParse decides which index is used: "105" is looked up only by Uid, so a record
        /// whose UName is all digits cannot be reached here, while "Camp" goes to nameDict. A null
        /// key fails to parse and then throws in the name lookup.
        /// </summary>
        public DLCBattleFieldData TryGetData(string idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCBattleFieldData);
        }

        /// <summary>
        /// Patches are applied before new records are added, so a patch key cannot match a record
        /// added by the same patch object; keys that match nothing are skipped.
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
                        // Re-registers the record under its current UName so a renamed record is
                        // found by its new name; the key under the old name stays, and data is not
                        // re-keyed.
                        nameDict[tempData.UName] = tempData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {

                var tempList = new List<DLCBattleFieldData>(DLCBattleFieldData);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCBattleFieldData = new DLCBattleFieldData();
                    JsonConvert.PopulateObject(item, newDLCBattleFieldData, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCBattleFieldData.Uid] = newDLCBattleFieldData;
                    nameDict[newDLCBattleFieldData.UName] = newDLCBattleFieldData;

                    tempList.Add(newDLCBattleFieldData);
                }
                DLCBattleFieldData = tempList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DLCBattleFieldData;
            nameDict[newData.UName] = newData as DLCBattleFieldData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
