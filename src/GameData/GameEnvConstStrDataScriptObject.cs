/*
 * Collects GameEnvConstStrData rows from JSON into an array and exposes them through a Uid table
 * and a UName table. GenerateData populates the tables, and all lookups read the tables, returning
 * null when nothing matches. PathchData handles later JSON edits before additions, and AddData and
 * RemoveData change the tables without touching the array, so only PathchData keeps the array and
 * tables in step.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class GameEnvConstStrDataScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(GameEnvConstStrData))] public GameEnvConstStrData[] GameEnvConstStrData;

        override protected void Clear()
        {
        	GameEnvConstStrData = new GameEnvConstStrData[]{};
            data = new Dictionary<Int32, GameEnvConstStrData>();
            nameDict = new Dictionary<String, GameEnvConstStrData>();
        }

        override protected void GenerateData()
        {
            // data is replaced with a new dictionary before filling, while nameDict gains entries
            // on top of its current contents.
            data = new Dictionary<Int32, GameEnvConstStrData>();
            foreach (var item in GameEnvConstStrData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public GameEnvConstStrData GetData(Int32 id)
        {
            GameEnvConstStrData d = null;
            data.TryGetValue(id, out d);
            return d;
        }

        public GameEnvConstStrData GetData(String name)
        {
            GameEnvConstStrData d = null;
            // Matching is ordinal and case-sensitive, the default for a string-keyed Dictionary.
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            return TryGetData(name) as T;
        }

        public GameEnvConstStrData TryGetData(String idOrName)
        {
            int id = -1;
            if (Int32.TryParse(idOrName, out id))
            {
	            // Only the int parse picks the id table; "1.5" fails to parse and is looked up as
	            // a name.
	            return GetData(id);
	        }
	        else
	        {
	            return GetData(idOrName);
	        }
        }

		override public Type GetDataType()
        {
            return typeof(GameEnvConstStrData);
        }

        public Dictionary<Int32, GameEnvConstStrData> data = new Dictionary<Int32, GameEnvConstStrData>();
        public Dictionary<String, GameEnvConstStrData> nameDict = new Dictionary<String, GameEnvConstStrData>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                // Each patch entry pairs a key, read as id or name, with the JSON applied to that
                // row.
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var d = TryGetData(patcher.key);
                    if (d != null)
                    {
                        d.Patch(patcher.json);
                        // A patch that renames the row makes it findable under the new UName.
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Built only when newData has entries, so a patch with no new rows keeps the same
                // array object.
                List<GameEnvConstStrData> lstNew = new List<GameEnvConstStrData>(GameEnvConstStrData);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new GameEnvConstStrData();
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                GameEnvConstStrData = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // The as cast stores null when newData is not a GameEnvConstStrData.
            data[newData.Uid] = newData as GameEnvConstStrData;
            nameDict[newData.UName] = newData as GameEnvConstStrData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Rows remain in the array after removal, so a later GenerateData indexes them again.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
