/*
 * Container for FiefScorePrizeConfig rows: the JSON array is kept as loaded, and two dictionaries
 * built from it answer lookups by Uid or by UName. A lookup for an unknown key returns null.
 * PathchData applies edits and additions to a loaded container, whereas AddData and RemoveData
 * change the dictionaries only.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class FiefScorePrizeConfigScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(FiefScorePrizeConfig))] public FiefScorePrizeConfig[] FiefScorePrizeConfig;

        override protected void Clear()
        {
        	// An empty array rather than null lets the GenerateData loop and the List copy in
        	// PathchData run, since both would throw on null.
        	FiefScorePrizeConfig = new FiefScorePrizeConfig[]{};
            data = new Dictionary<Int32, FiefScorePrizeConfig>();
            nameDict = new Dictionary<String, FiefScorePrizeConfig>();
        }

        override protected void GenerateData()
        {
            data = new Dictionary<Int32, FiefScorePrizeConfig>();
            foreach (var item in FiefScorePrizeConfig)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public FiefScorePrizeConfig GetData(Int32 id)
        {
            FiefScorePrizeConfig d = null;
            data.TryGetValue(id, out d);
            return d;
        }

        public FiefScorePrizeConfig GetData(String name)
        {
            FiefScorePrizeConfig d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            return TryGetData(name) as T;
        }

        public FiefScorePrizeConfig TryGetData(String idOrName)
        {
            int id = -1;
            // Negative numbers such as "-3" also parse, so they are looked up as ids too.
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
            return typeof(FiefScorePrizeConfig);
        }

        public Dictionary<Int32, FiefScorePrizeConfig> data = new Dictionary<Int32, FiefScorePrizeConfig>();
        public Dictionary<String, FiefScorePrizeConfig> nameDict = new Dictionary<String, FiefScorePrizeConfig>();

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
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The existing rows are copied first so the appended rows follow them in the same
                // order they appear in newData.
                List<FiefScorePrizeConfig> lstNew = new List<FiefScorePrizeConfig>(FiefScorePrizeConfig);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new FiefScorePrizeConfig();
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                FiefScorePrizeConfig = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // A row of another type casts to null, and that null is what gets stored under its Uid
            // and UName.
            data[newData.Uid] = newData as FiefScorePrizeConfig;
            nameDict[newData.UName] = newData as FiefScorePrizeConfig;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Remove on a missing key does nothing; the array still contains the row, so a later
            // GenerateData would index it again.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
