/*
 * Holds the table of SicBoConfig records read from the JSON key SicBoConfig, with two indexes
 * beside the array: data by Uid and nameDict by UName. GenerateData fills the indexes from the
 * array, so lookups find nothing until it has run, and Clear empties all three. String lookups go
 * through TryGetData, which chooses the id index or the name index. PathchData edits matched
 * records in place and appends new ones to both the array and the indexes, while AddData and
 * RemoveData change only the indexes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    public class SicBoConfigScriptObject : BaseDataClass
    {
        [JsonProperty("SicBoConfig")] public SicBoConfig[] SicBoConfig;

        protected override void Clear()
        {
            SicBoConfig = new SicBoConfig[0];
            data = new Dictionary<int, SicBoConfig>();
            nameDict = new Dictionary<string, SicBoConfig>();
        }

        /// <summary>
        /// Replaces data with a new dictionary but writes into the existing nameDict. When two
        /// array entries share a Uid or UName, the later entry wins.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, SicBoConfig>();
            foreach (var item in SicBoConfig)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public SicBoConfig GetData(int id)
        {
            SicBoConfig result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public SicBoConfig GetData(string name)
        {
            SicBoConfig result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A key that parses as an int, such as "12", is looked up only by id; any other key, such
        /// as "big", is looked up by name. A record whose UName is all digits therefore cannot be
        /// reached through this method. A null key fails the parse, and nameDict.TryGetValue then
        /// throws ArgumentNullException.
        /// </summary>
        public SicBoConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(SicBoConfig);
        }

        /// <summary>
        /// Each patch key is resolved through TryGetData, and keys that match no record are skipped
        /// without error. After Patch, the record is stored again in nameDict under its current
        /// UName, so a renamed record can also be found by its new name.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var item in baseDataClassPatch.patchData)
                {
                    var data = TryGetData(item.key);
                    if (data != null)
                    {
                        data.Patch(item.json);
                        nameDict[data.UName] = data;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the array so new records can be appended, then swaps the copy in. A new
                // record that repeats an existing Uid or UName replaces the old one in the
                // indexes, but both remain in the array.
                var list = new List<SicBoConfig>(SicBoConfig);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new SicBoConfig();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                SicBoConfig = list.ToArray();
            }
        }

        /// <summary>
        /// The as cast stores null under the key when newData is not a SicBoConfig. The array is
        /// not extended.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as SicBoConfig;
            nameDict[newData.UName] = newData as SicBoConfig;
        }

        /// <summary>
        /// Removes only the two index entries. The record stays in the SicBoConfig array, so a
        /// later GenerateData indexes it again.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, SicBoConfig> data = new Dictionary<int, SicBoConfig>();
        public Dictionary<string, SicBoConfig> nameDict = new Dictionary<string, SicBoConfig>();
    }
}
