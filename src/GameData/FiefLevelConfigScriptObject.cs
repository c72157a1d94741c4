/*
 * Holds every FiefLevelConfig row loaded from JSON and serves them through two lookup tables, one
 * keyed by Uid and one by UName. GenerateData builds the tables from the array, and the GetData
 * overloads, TryGetData and GetData<T> read only those tables. PathchData edits or appends rows
 * after loading, while AddData and RemoveData touch just the tables, so the array and the tables
 * can end up holding different rows.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class FiefLevelConfigScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(FiefLevelConfig))] public FiefLevelConfig[] FiefLevelConfig;

        override protected void Clear()
        {
        	FiefLevelConfig = new FiefLevelConfig[]{};
            data = new Dictionary<Int32, FiefLevelConfig>();
            nameDict = new Dictionary<String, FiefLevelConfig>();
        }

        override protected void GenerateData()
        {
            data = new Dictionary<Int32, FiefLevelConfig>();
            foreach (var item in FiefLevelConfig)
            {
                // The indexer overwrites on a clash, so when two rows share a Uid or a UName the
                // later row in the array wins.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public FiefLevelConfig GetData(Int32 id)
        {
            FiefLevelConfig d = null;
            data.TryGetValue(id, out d);
            return d;
        }

        public FiefLevelConfig GetData(String name)
        {
            FiefLevelConfig d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            return TryGetData(name) as T;
        }

        public FiefLevelConfig TryGetData(String idOrName)
        {
            int id = -1;
            // Any string that parses as an int is treated as an id: "7" looks up Uid 7, while "7a"
            // looks up UName "7a", so a UName made only of digits cannot be reached through this
            // method.
            if (Int32.TryParse(idOrName, out id))
            {
	            return GetData(id);
	        }
	        else
	        {
	            return GetData(idOrName);
	        }
        }

		override public Type GetDataType()
        {
            return typeof(FiefLevelConfig);
        }

        public Dictionary<Int32, FiefLevelConfig> data = new Dictionary<Int32, FiefLevelConfig>();
        public Dictionary<String, FiefLevelConfig> nameDict = new Dictionary<String, FiefLevelConfig>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Keys resolve against rows that exist before the new-data block below runs,
                    // so a patch cannot target a row added by the same call.
                    var d = TryGetData(patcher.key);
                    if (d != null)
                    {
                        d.Patch(patcher.json);
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The array is copied into a list, extended and written back, because an array
                // cannot grow in place.
                List<FiefLevelConfig> lstNew = new List<FiefLevelConfig>(FiefLevelConfig);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new FiefLevelConfig();
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                FiefLevelConfig = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as FiefLevelConfig;
            nameDict[newData.UName] = newData as FiefLevelConfig;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
