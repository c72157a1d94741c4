/*
 * Provides EndingConfig records, which declare no fields of their own, and the table that indexes
 * them. EndingConfigScriptObject reads an array of records from JSON and builds one dictionary
 * keyed by Uid and one keyed by UName in GenerateData. It answers lookups by either key and merges
 * patches that edit or add records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;

// EndingConfig游戏数据类, 结局配置
namespace GameData
{
    /// <summary>
    /// This class declares no fields, so JSON populates only members inherited from
    /// BaseDataStorageClass, such as the Uid and UName used for indexing.
    /// </summary>
    public class EndingConfig : BaseDataStorageClass
    {

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<EndingConfigScriptObject>();
        }
    }

    public class EndingConfigScriptObject : BaseDataClass
    {
        [JsonProperty("EndingConfig")]
        public EndingConfig[] EndingConfig;

        public Dictionary<int, EndingConfig> data = new Dictionary<int, EndingConfig>();
        public Dictionary<string, EndingConfig> nameDict = new Dictionary<string, EndingConfig>();

        /// <summary>
        /// Swaps in new empty containers, so any references to the old dictionaries held elsewhere
        /// keep their former contents.
        /// </summary>
        protected override void Clear()
        {
            EndingConfig = new EndingConfig[0];
            data = new Dictionary<int, EndingConfig>();
            nameDict = new Dictionary<string, EndingConfig>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, EndingConfig>();
            foreach (var i in EndingConfig)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        public EndingConfig GetData(int id)
        {
            EndingConfig d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        /// <summary>
        /// Name lookup is exact and case-sensitive, because the dictionary uses the default string
        /// comparer.
        /// </summary>
        public EndingConfig GetData(string name)
        {
            EndingConfig d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        /// <summary>
        /// For example, "3" resolves to the record with Uid 3, while "3a" fails the int parse and
        /// is looked up as a name.
        /// </summary>
        public EndingConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(EndingConfig);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            // The append runs only when newData is non-empty; a null list is ignored rather than
            // treated as an error.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<EndingConfig> list = new List<EndingConfig>(this.EndingConfig);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new EndingConfig();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                this.EndingConfig = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as EndingConfig;
            nameDict[newData.UName] = newData as EndingConfig;
        }

        /// <summary>
        /// Removing a record that was never indexed does nothing, because Dictionary.Remove returns
        /// false instead of throwing.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
