/*
 * Keeps a JSON-loaded array of LocData records and indexes them by integer Uid and by UName
 * string, so callers can look one up by either key. GenerateData builds both dictionaries from the
 * array, and TryGetData picks a dictionary by whether the key parses as an int. PathchData edits
 * existing records in place and appends new ones to the array and both dictionaries. AddData and
 * RemoveData change only the dictionaries and leave the LocData array as it is.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameData
{
    public class LocDataScriptObject : BaseDataClass
    {
        public Dictionary<int, LocData> data = new Dictionary<int, LocData>();
        public Dictionary<string, LocData> nameDict = new Dictionary<string, LocData>();


        protected override void Clear()
        {
            // Empties the array and both indexes together, so a lookup made after Clear finds
            // nothing until data is loaded again.
            LocData = new LocData[0];
            data = new Dictionary<int, LocData>();
            nameDict = new Dictionary<string, LocData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, LocData>();
            foreach (LocData d in LocData)
            {
                // The indexer overwrites instead of throwing, so when two records share a Uid or
                // UName, the one later in the array wins.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public LocData GetData(int id)
        {
            LocData ret = null;
            // TryGetValue leaves ret null on a miss, so an unknown id returns null instead of
            // throwing.
            data.TryGetValue(id, out ret);
            return ret;
        }

        public LocData GetData(string name)
        {
            LocData ret = null;
            // A missing name also gives null, as in the id overload.
            nameDict.TryGetValue(name, out ret);
            return ret;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public LocData TryGetData(string idOrName)
        {
            int nameHash = -1;
            // A key of "42" parses and is looked up by Uid 42, while "Sword" fails to parse and is
            // looked up by name, so a UName made only of digits cannot be found through this
            // method.
            if (int.TryParse(idOrName, out nameHash))
            {
                return GetData(nameHash);
            }
            else
            {
                return GetData(idOrName);
            }
        }

        public override System.Type GetDataType()
        {
            return typeof(LocData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var singleData in baseDataClassPatch.patchData)
                {
                    // The patch key can be either an id or a name, and keys that match no record
                    // are skipped silently.
                    LocData OriData = TryGetData(singleData.key);
                    if (OriData != null)
                    {
                        OriData.Patch(singleData.json);
                        // Stores the record under its UName as it is after Patch, so a record
                        // whose name the patch changed can be found by the new name.
                        nameDict[OriData.UName] = OriData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the current array into a list so new records can be appended and the
                // result written back as a new array.
                List<LocData> list = new List<LocData>(this.LocData);
                foreach (var singleData in baseDataClassPatch.newData)
                {
                    LocData newData = new LocData();
                    // Fills the fresh record's fields from the JSON text using the shared
                    // serializer settings.
                    JsonConvert.PopulateObject(singleData, newData, BaseDataClass.GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                this.LocData = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // The as cast gives null for a record that is not a LocData, and that null is stored
            // under its keys.
            data[newData.Uid] = newData as LocData;
            nameDict[newData.UName] = newData as LocData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Dictionary.Remove returns false without error when the key is absent.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        /// <summary>
        /// Binds this field to the "LocData" key of the JSON source.
        /// </summary>
        [JsonProperty("LocData")]
        public LocData[] LocData;
    }
}
