/*
 * Loads DLCCharacterPoolExtendData records from JSON into an array and indexes them by Uid in data
 * and by UName in nameDict. Reads go only through the indexes, so GenerateData or a patch must run
 * before GetData or TryGetData can find anything. PathchData merges JSON into existing records and
 * appends new ones. AddData and RemoveData edit the two indexes without touching the array.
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
    public class DLCCharacterPoolExtendDataScriptObject : BaseDataClass
    {
        [JsonProperty(nameof(DLCCharacterPoolExtendData))]

        public DLCCharacterPoolExtendData[] DLCCharacterPoolExtendData;

        /// <summary>
        /// Uid index; when a Uid repeats, whichever record was written last is the one returned.
        /// </summary>
        public Dictionary<int, DLCCharacterPoolExtendData> data = new Dictionary<int, DLCCharacterPoolExtendData>();

        /// <summary>
        /// Name index with case-sensitive keys; after a patch renames a record, it can sit here
        /// under both its old and new names.
        /// </summary>
        public Dictionary<string, DLCCharacterPoolExtendData> nameDict = new Dictionary<string, DLCCharacterPoolExtendData>();

        protected override void Clear()
        {
            DLCCharacterPoolExtendData = new DLCCharacterPoolExtendData[0];
            data = new Dictionary<int, DLCCharacterPoolExtendData>();
            nameDict = new Dictionary<string, DLCCharacterPoolExtendData>();
        }

        /// <summary>
        /// Fills both indexes in array order; for example, two records named "A" leave the second
        /// one under "A".
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, DLCCharacterPoolExtendData>();
            foreach (var subCharacterPoolExtendDataScriptObject in DLCCharacterPoolExtendData)
            {
                data[subCharacterPoolExtendDataScriptObject.Uid] = subCharacterPoolExtendDataScriptObject;
                nameDict[subCharacterPoolExtendDataScriptObject.UName] = subCharacterPoolExtendDataScriptObject;
            }
        }

        public DLCCharacterPoolExtendData GetData(int id)
        {
            DLCCharacterPoolExtendData r = null;
            data.TryGetValue(id, out r);
            return r;
        }

        public DLCCharacterPoolExtendData GetData(string name)
        {
            DLCCharacterPoolExtendData r = null;
            nameDict.TryGetValue(name, out r);
            return r;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A leading sign and surrounding spaces still count as numeric, so "-1" and " 7" go to the
        /// Uid index. Anything that fails Int32.TryParse, including numbers past int range, goes to
        /// nameDict.
        /// </summary>
        public DLCCharacterPoolExtendData TryGetData(string idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(GameData.DLCCharacterPoolExtendData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var pair in baseDataClassPatch.patchData)
                {
                    // Keys go through TryGetData, so a patch may name its target by Uid string or
                    // by UName.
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

                var tempList = new List<DLCCharacterPoolExtendData>(DLCCharacterPoolExtendData);
                foreach (string item in baseDataClassPatch.newData)
                {
                    var newDLCCharacterPoolExtendData = new DLCCharacterPoolExtendData();
                    JsonConvert.PopulateObject(item, newDLCCharacterPoolExtendData, BaseDataClass.GetJsonSerializerSettings());

                    data[newDLCCharacterPoolExtendData.Uid] = newDLCCharacterPoolExtendData;
                    nameDict[newDLCCharacterPoolExtendData.UName] = newDLCCharacterPoolExtendData;

                    tempList.Add(newDLCCharacterPoolExtendData);
                }
                // Old records stay first and new ones follow in newData order; the stored array is
                // swapped only after the loop finishes.
                DLCCharacterPoolExtendData = tempList.ToArray();
            }
        }

        /// <summary>
        /// Both keys are written even if the cast fails, in which case null is stored and later
        /// lookups return null.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as DLCCharacterPoolExtendData;
            nameDict[newData.UName] = newData as DLCCharacterPoolExtendData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }




    }
}
