/*
 * Stores console command entries and a table that indexes them; each entry's Value holds the
 * command text. ConsoleCommandDataScriptObject keeps the loaded array plus a Uid dictionary and a
 * UName dictionary. GenerateData builds both dictionaries from the array, and the patch, add and
 * remove methods edit them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;

// ConsoleCommandData游戏数据类, 控制台命令表
namespace GameData
{
    public class ConsoleCommandData : BaseDataStorageClass
    {
        /// <summary>
        /// Read from the lowercase JSON key "value". The C# name differs only in case, so the
        /// JsonProperty string is what must match the data.
        /// </summary>
        [LabelText("命令")]
        [JsonProperty("value")]
        public string Value;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<ConsoleCommandDataScriptObject>();
        }
    }

    public class ConsoleCommandDataScriptObject : BaseDataClass
    {
        [JsonProperty("ConsoleCommandData")]
        public ConsoleCommandData[] ConsoleCommandData;

        /// <summary>
        /// If two records share a Uid, the later one overwrites the earlier one here, while the
        /// array keeps both.
        /// </summary>
        public Dictionary<int, ConsoleCommandData> data = new Dictionary<int, ConsoleCommandData>();
        public Dictionary<string, ConsoleCommandData> nameDict = new Dictionary<string, ConsoleCommandData>();

        protected override void Clear()
        {
            ConsoleCommandData = new ConsoleCommandData[0];
            data = new Dictionary<int, ConsoleCommandData>();
            nameDict = new Dictionary<string, ConsoleCommandData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, ConsoleCommandData>();
            foreach (var i in ConsoleCommandData)
            {
                data[i.Uid] = i;
                nameDict[i.UName] = i;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the id is absent.
        /// </summary>
        public ConsoleCommandData GetData(int id)
        {
            ConsoleCommandData d = null;
            data.TryGetValue(id, out d);
            return d;
        }
        public ConsoleCommandData GetData(string name)
        {
            ConsoleCommandData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }
        /// <summary>
        /// Numeric strings are looked up only as ids. A null string fails the parse and then
        /// reaches the name dictionary, which throws ArgumentNullException.
        /// </summary>
        public ConsoleCommandData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id)) return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(ConsoleCommandData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Keys that match nothing are skipped silently, so a typo in a patch key
                    // leaves the data unchanged and raises no error.
                    var existingData = TryGetData(patcher.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patcher.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<ConsoleCommandData> list = new List<ConsoleCommandData>(this.ConsoleCommandData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var newItem = new ConsoleCommandData();
                    JsonConvert.PopulateObject(json, newItem, BaseDataClass.GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    list.Add(newItem);
                }
                this.ConsoleCommandData = list.ToArray();
            }
        }

        /// <summary>
        /// Adds to the indexes only, not to the array. Because of the as cast, a record of another
        /// type is stored as null.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as ConsoleCommandData;
            nameDict[newData.UName] = newData as ConsoleCommandData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
