/*
 * Stores the FiefScoreNpcHelperConfig rows parsed from JSON as an array and indexes them in two
 * dictionaries, by Uid and by UName. Clear resets all three, GenerateData fills the dictionaries
 * from the array, and every lookup, including GetData<T>, reads the dictionaries alone. PathchData
 * first edits matched rows in place and then appends rows built from new JSON to both the
 * dictionaries and the array.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class FiefScoreNpcHelperConfigScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(FiefScoreNpcHelperConfig))] public FiefScoreNpcHelperConfig[] FiefScoreNpcHelperConfig;

        override protected void Clear()
        {
        	FiefScoreNpcHelperConfig = new FiefScoreNpcHelperConfig[]{};
            data = new Dictionary<Int32, FiefScoreNpcHelperConfig>();
            nameDict = new Dictionary<String, FiefScoreNpcHelperConfig>();
        }

        override protected void GenerateData()
        {
            // Only data is recreated here; nameDict is filled on top of whatever entries it
            // already holds.
            data = new Dictionary<Int32, FiefScoreNpcHelperConfig>();
            foreach (var item in FiefScoreNpcHelperConfig)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public FiefScoreNpcHelperConfig GetData(Int32 id)
        {
            FiefScoreNpcHelperConfig d = null;
            // TryGetValue leaves d null on a miss, so an unknown id yields null rather than an
            // exception.
            data.TryGetValue(id, out d);
            return d;
        }

        public FiefScoreNpcHelperConfig GetData(String name)
        {
            FiefScoreNpcHelperConfig d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            // The as cast gives null both when no row matches and when the row found is not a T.
            return TryGetData(name) as T;
        }

        public FiefScoreNpcHelperConfig TryGetData(String idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
            {
	            return GetData(id);
	        }
	        else
	        {
	            // A null idOrName fails to parse and reaches nameDict, where a null key makes
	            // Dictionary throw ArgumentNullException.
	            return GetData(idOrName);
	        }
        }

		override public Type GetDataType()
        {
            return typeof(FiefScoreNpcHelperConfig);
        }

        public Dictionary<Int32, FiefScoreNpcHelperConfig> data = new Dictionary<Int32, FiefScoreNpcHelperConfig>();
        public Dictionary<String, FiefScoreNpcHelperConfig> nameDict = new Dictionary<String, FiefScoreNpcHelperConfig>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var d = TryGetData(patcher.key);
                    if (d != null)
                    {
                        d.Patch(patcher.json);
                        // Patch may change UName, so the row is stored again under its current
                        // name; the data table keeps the Uid it was found under.
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<FiefScoreNpcHelperConfig> lstNew = new List<FiefScoreNpcHelperConfig>(FiefScoreNpcHelperConfig);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new FiefScoreNpcHelperConfig();
                    // PopulateObject fills a fresh row with the container's serializer settings;
                    // fields absent from the JSON keep their default values.
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                FiefScoreNpcHelperConfig = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as FiefScoreNpcHelperConfig;
            nameDict[newData.UName] = newData as FiefScoreNpcHelperConfig;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
