using GamePlugins.InspectorEnhance;
 
using System.Collections.Generic;
using UnityEngine;
using System;
using GamePlugins.DataUtility;
using Newtonsoft.Json;
 
namespace GameData
{
    /// <summary>
    /// Holds the table of chest records. GenerateData indexes the JSON-filled array by Uid and by
    /// UName, and TryGetData routes an integer-parsable key to the Uid lookup and any other key to
    /// the name lookup. PathchData edits matched records in place and appends new ones to the
    /// dictionaries and the array, while AddData and RemoveData change only the dictionaries.
    /// </summary>
    public class ChestItemDataScriptObject : BaseDataClass
    {
        [JsonProperty("ChestItemData")] public ChestItemData[] ChestItemData;
        protected override void Clear()
        {
 
 
            // After this, every lookup returns null until data is loaded again.
            ChestItemData = new ChestItemData[0];
            data = new Dictionary<int, ChestItemData>();
            nameDict = new Dictionary<string, ChestItemData>();
        }
        protected override void GenerateData()
        {
            // nameDict is not recreated here, so names indexed earlier persist unless they are
            // overwritten.
            data = new Dictionary<int, ChestItemData>();
            foreach (var d in ChestItemData)
            {
                // Duplicates do not throw; the last record in the array with a given Uid or UName
                // is the one indexed.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
 
            }
        }
        public ChestItemData GetData(int id)
        {
 
            ChestItemData result = null;
            data.TryGetValue(id, out result);
            return result;
 
        }
        public ChestItemData GetData(string name)
        {
 
            ChestItemData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
 
        }
        public override T GetData<T>(string name){
 
            return TryGetData(name) as T;
 
        }
        public ChestItemData TryGetData(string idOrName)
        {
            int id = -1;
            // A key such as "5" always goes to the Uid lookup, so an all-digit UName cannot be
            // found by name.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
 
        public override Type GetDataType()
        {
            return typeof(ChestItemData);
        }
 
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var config = TryGetData(patcher.key);
                    if (config != null)
                    {
                        config.Patch(patcher.json);
                        // Re-indexes the record by its possibly changed UName; the old name entry
                        // and the Uid key are left as they were.
                        nameDict[config.UName] = config;
                    }
 
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<ChestItemData>(ChestItemData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var config = new ChestItemData();
                    Newtonsoft.Json.JsonConvert.PopulateObject(json, config, BaseDataClass.GetJsonSerializerSettings());
                    // A new record with a Uid or UName already in use replaces the indexed one,
                    // while the array keeps both.
                    data[config.Uid] = config;
                    nameDict[config.UName] = config;
                    list.Add(config);
 
                }
                ChestItemData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // The array is not updated, so the next GenerateData drops this record from data.
            data[newData.Uid] = newData as ChestItemData;
            nameDict[newData.UName] = newData as ChestItemData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, ChestItemData> data = new Dictionary<int, ChestItemData>();
        public Dictionary<string, ChestItemData> nameDict = new Dictionary<string, ChestItemData>();
    }
}
