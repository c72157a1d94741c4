/*
 * Indexes the GameEnvConstData rows held in the JSON array by Uid and by UName so a constant can
 * be fetched with either. Clear empties the array and both tables; GenerateData fills the tables
 * from the array. TryGetData decides between the two tables by whether the string parses as an
 * int. PathchData first edits known rows and then appends new rows to the tables and the array.
 */
using System;
using System.Collections.Generic;
using SolriDor;
using UnityEngine;
using Newtonsoft.Json;

namespace GameData
{
   public class GameEnvConstDataScriptObject: BaseDataClass
    {
        [JsonProperty(nameof(GameEnvConstData))] public GameEnvConstData[] GameEnvConstData;

        override protected void Clear()
        {
        	GameEnvConstData = new GameEnvConstData[]{};
            data = new Dictionary<Int32, GameEnvConstData>();
            nameDict = new Dictionary<String, GameEnvConstData>();
        }

        override protected void GenerateData()
        {
            // Rebuilding data from the array discards any rows added earlier through AddData.
            data = new Dictionary<Int32, GameEnvConstData>();
            foreach (var item in GameEnvConstData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public GameEnvConstData GetData(Int32 id)
        {
            GameEnvConstData d = null;
            // A miss leaves d null, which is returned as is.
            data.TryGetValue(id, out d);
            return d;
        }

        public GameEnvConstData GetData(String name)
        {
            GameEnvConstData d = null;
            nameDict.TryGetValue(name, out d);
            return d;
        }

        override public T GetData<T>(String name)
        {
            // The cast to T yields null for a mismatched type instead of throwing.
            return TryGetData(name) as T;
        }

        public GameEnvConstData TryGetData(String idOrName)
        {
            int id = -1;
            // For example "3" reads Uid 3, while "speed" reads the row whose UName is "speed".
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
            return typeof(GameEnvConstData);
        }

        public Dictionary<Int32, GameEnvConstData> data = new Dictionary<Int32, GameEnvConstData>();
        public Dictionary<String, GameEnvConstData> nameDict = new Dictionary<String, GameEnvConstData>();

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            //patch替换
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Patched rows are changed in place, so callers already holding a row see the
                    // new values.
                    var d = TryGetData(patcher.key);
                    if (d != null)
                    {
                        d.Patch(patcher.json);
                        // Only nameDict is refreshed; data stays keyed by the Uid the row was
                        // found under.
                        nameDict[d.UName] = d;
                    }
                }
            }

            //新增
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<GameEnvConstData> lstNew = new List<GameEnvConstData>(GameEnvConstData);
                foreach (var sNewData in baseDataClassPatch.newData)
                {
                    var item = new GameEnvConstData();
                    // Row creation reuses the container's serializer settings, so new rows parse
                    // the same way as loaded ones.
                    JsonConvert.PopulateObject(sNewData, item, GetJsonSerializerSettings());
                    data[item.Uid] = item;
                    nameDict[item.UName] = item;
                    lstNew.Add(item);
                }
                GameEnvConstData = lstNew.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Adding a row with an existing Uid or UName replaces the old entry in that table.
            data[newData.Uid] = newData as GameEnvConstData;
            nameDict[newData.UName] = newData as GameEnvConstData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Missing keys are ignored by Dictionary.Remove, so removing a row twice is harmless.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
    }
}
