/*
 * Defines a story record and its lookup table. A StoryConfig holds one string of sub-event ids,
 * and StoryConfigScriptObject stores these records in an array read from the JSON key StoryConfig.
 * After GenerateData, records can be found by Uid through data or by UName through nameDict.
 * TryGetData accepts either form of key as a string. Patches can modify records in place or append
 * new ones.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

namespace GameData
{
    public class StoryConfig : BaseDataStorageClass
    {
        /// <summary>
        /// The inspector label says the ids are comma-separated. Nothing in this code splits the
        /// string, so callers must do that themselves.
        /// </summary>
        [LabelText("子事件(逗号分割)")] [JsonProperty("StoryID")]
        public string StoryID;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<StoryConfigScriptObject>();
        }
    }

    public class StoryConfigScriptObject : BaseDataClass
    {
        [JsonProperty("StoryConfig")] public StoryConfig[] StoryConfig;

        protected override void Clear()
        {
            StoryConfig = new StoryConfig[0];
            data = new Dictionary<int, StoryConfig>();
            nameDict = new Dictionary<string, StoryConfig>();
        }

        /// <summary>
        /// Indexes every array entry by Uid in a new dictionary and by UName in the current
        /// nameDict. Duplicate keys keep the last entry.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, StoryConfig>();
            foreach (var item in StoryConfig)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public StoryConfig GetData(int id)
        {
            StoryConfig result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public StoryConfig GetData(string name)
        {
            StoryConfig result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// "42" parses, so only the Uid index is searched; "intro" does not parse, so only the name
        /// index is searched. A null argument reaches nameDict.TryGetValue and throws.
        /// </summary>
        public StoryConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(StoryConfig);
        }

        /// <summary>
        /// Patch keys follow the same id-or-name rule as TryGetData, and unmatched keys do nothing.
        /// A patched record is indexed again under its possibly new UName.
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

            // Each JSON string becomes a new StoryConfig. It goes into both indexes and onto a
            // copy of the array, which then replaces StoryConfig. A repeated Uid replaces the
            // earlier index entry while both copies stay in the array.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<StoryConfig>(StoryConfig);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new StoryConfig();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                StoryConfig = list.ToArray();
            }
        }

        /// <summary>
        /// Updates the indexes only, and stores null if the object is not a StoryConfig.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as StoryConfig;
            nameDict[newData.UName] = newData as StoryConfig;
        }

        /// <summary>
        /// Leaves the StoryConfig array untouched.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, StoryConfig> data = new Dictionary<int, StoryConfig>();
        public Dictionary<string, StoryConfig> nameDict = new Dictionary<string, StoryConfig>();
    }
}
