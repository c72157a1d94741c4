/*
 * Owns the FriendlyData rows loaded from JSON and two dictionaries over them, keyed by Uid and by
 * UName. Reads go through GetData, TryGetData or GetData<T>, all of which consult only the
 * dictionaries. PathchData changes matched rows in place and appends new ones; AddData and
 * RemoveData adjust the dictionaries while leaving the array as it was.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class FriendlyDataScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(FriendlyData))] public FriendlyData[] FriendlyData;

        override protected void Clear()
        {
        	// Empty rather than null, so GenerateData and PathchData can iterate or copy it
        	// without a null check.
        	FriendlyData = new FriendlyData[]{};
            data = new Dictionary<Int32, FriendlyData>();
            nameDict = new Dictionary<String, FriendlyData>();
        }

        override protected void GenerateData()
        {
            data = new Dictionary<Int32, FriendlyData>();
            foreach (var item in FriendlyData)
            {
                // A later row with the same Uid or UName replaces the earlier one in the tables.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public FriendlyData GetData(Int32 id)
        {
            FriendlyData d = null;
            data.TryGetValue(id, out d);
            return d;
        }

        public FriendlyData GetData(String name)
        {
            FriendlyData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            // GetData<T> takes the same id-or-name string as TryGetData and narrows the result
            // with as.
            return TryGetData(name) as T;
        }

        public FriendlyData TryGetData(String idOrName)
        {
            int id = -1;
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
            return typeof(FriendlyData);
        }

        public Dictionary<Int32, FriendlyData> data = new Dictionary<Int32, FriendlyData>();
        public Dictionary<String, FriendlyData> nameDict = new Dictionary<String, FriendlyData>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // A key that matches no row is skipped silently.
                    var d = TryGetData(patcher.key);
                    if (d != null)
                    {
                        d.Patch(patcher.json);
                        // Re-storing under UName keeps a renamed row reachable by its new name.
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<FriendlyData> lstNew = new List<FriendlyData>(FriendlyData);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new FriendlyData();
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    // A new row whose Uid already exists replaces the old one in the tables, while
                    // the array keeps both.
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                FriendlyData = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the dictionaries change; the FriendlyData array does not gain the row.
            data[newData.Uid] = newData as FriendlyData;
            nameDict[newData.UName] = newData as FriendlyData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Removal uses the row's current Uid and UName, so a row whose name changed after
            // indexing is removed only by Uid.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
