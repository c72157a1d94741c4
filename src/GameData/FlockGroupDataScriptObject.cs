/*
 * Keeps the FlockGroupData array deserialized from JSON and two dictionaries derived from it, Uid
 * to row and UName to row. GenerateData must run before lookups can find anything, because the
 * lookups never scan the array. PathchData layers JSON edits onto existing rows and adds whole new
 * rows, keeping the dictionaries and the array in step for additions only.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class FlockGroupDataScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(FlockGroupData))] public FlockGroupData[] FlockGroupData;

        override protected void Clear()
        {
        	FlockGroupData = new FlockGroupData[]{};
            data = new Dictionary<Int32, FlockGroupData>();
            nameDict = new Dictionary<String, FlockGroupData>();
        }

        override protected void GenerateData()
        {
            data = new Dictionary<Int32, FlockGroupData>();
            // Rows are read in array order, so for a repeated key the last row is the one the
            // tables keep.
            foreach (var item in FlockGroupData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public FlockGroupData GetData(Int32 id)
        {
            FlockGroupData d = null;
            data.TryGetValue(id, out d);
            return d;
        }

        public FlockGroupData GetData(String name)
        {
            FlockGroupData d = null;
            // The default string comparer is ordinal, so a name differing only in case is a miss.
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            return TryGetData(name) as T;
        }

        public FlockGroupData TryGetData(String idOrName)
        {
            int id = -1;
            // Leading zeros still parse, so "0012" looks up Uid 12.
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
            return typeof(FlockGroupData);
        }

        public Dictionary<Int32, FlockGroupData> data = new Dictionary<Int32, FlockGroupData>();
        public Dictionary<String, FlockGroupData> nameDict = new Dictionary<String, FlockGroupData>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // The same id-or-name rule applies to patch keys, so a key of "5" patches the
                    // row with Uid 5.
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
                List<FlockGroupData> lstNew = new List<FlockGroupData>(FlockGroupData);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new FlockGroupData();
                    // Each newData string is one JSON object; PopulateObject writes only the
                    // fields it names into the fresh row.
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                // The field now points at a new, longer array; the old array object is left
                // unchanged.
                FlockGroupData = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as FlockGroupData;
            nameDict[newData.UName] = newData as FlockGroupData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
