/*
 * Defines a riddle record and the table that stores such records. A SolveRiddlesConfig carries a
 * question bank name, a host NPC id, the prompt text, the option strings and the index of the
 * correct option, all read from JSON. SolveRiddlesConfigScriptObject keeps these records in an
 * array under the JSON key SolveRiddlesConfig and indexes them in data by Uid and in nameDict by
 * UName. GenerateData must run before any lookup can succeed. PathchData and AddData keep the
 * indexes current as records change or arrive.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// One riddle. GetCurrentData points back to the table type that stores it.
    /// </summary>
    public class SolveRiddlesConfig : BaseDataStorageClass
    {
        [LabelText("题库")] [JsonProperty("GroupName")]
        public string GroupName;

        [LabelText("主持人")] [JsonProperty("NpcID")]
        public int NpcID;

        [LabelText("描述")] [JsonProperty("Talk")]
        public string Talk;

        [LabelText("选项")] [JsonProperty("Selections")]
        public string[] Selections;

        /// <summary>
        /// The inspector label describes this as counted from 0, so the first string in Selections
        /// is index 0. No bounds check against Selections is made here.
        /// </summary>
        [LabelText("正确选项(从0起)")] [JsonProperty("RightIndex")]
        public int RightIndex;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<SolveRiddlesConfigScriptObject>();
        }
    }

    public class SolveRiddlesConfigScriptObject : BaseDataClass
    {
        [JsonProperty("SolveRiddlesConfig")] public SolveRiddlesConfig[] SolveRiddlesConfig;

        protected override void Clear()
        {
            SolveRiddlesConfig = new SolveRiddlesConfig[0];
            data = new Dictionary<int, SolveRiddlesConfig>();
            nameDict = new Dictionary<string, SolveRiddlesConfig>();
        }

        /// <summary>
        /// Builds a new data dictionary from the array and adds to nameDict without recreating it.
        /// If two riddles share a UName, the last one in the array is kept.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, SolveRiddlesConfig>();
            foreach (var item in SolveRiddlesConfig)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public SolveRiddlesConfig GetData(int id)
        {
            SolveRiddlesConfig result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public SolveRiddlesConfig GetData(string name)
        {
            SolveRiddlesConfig result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Numeric strings go to the id index and all others to the name index. For example, "7"
        /// finds Uid 7, while "q7" finds UName "q7". Because of this, an all-digit name is never
        /// matched here.
        /// </summary>
        public SolveRiddlesConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(SolveRiddlesConfig);
        }

        /// <summary>
        /// Existing records are found by id or name and changed in place by Patch, then stored
        /// again in nameDict under their current UName. Keys that match nothing are ignored.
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

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // New records are parsed with the table's own serializer settings and added to
                // both indexes, overwriting any entry with the same Uid or UName. They are
                // appended to a copy of the array, and the copy then replaces the
                // SolveRiddlesConfig array.
                var list = new List<SolveRiddlesConfig>(SolveRiddlesConfig);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new SolveRiddlesConfig();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                SolveRiddlesConfig = list.ToArray();
            }
        }

        /// <summary>
        /// Only the indexes are updated. A non-riddle argument becomes a null value through the as
        /// cast.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as SolveRiddlesConfig;
            nameDict[newData.UName] = newData as SolveRiddlesConfig;
        }

        /// <summary>
        /// The array still holds the record afterwards, so it comes back if GenerateData runs
        /// again.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, SolveRiddlesConfig> data = new Dictionary<int, SolveRiddlesConfig>();
        public Dictionary<string, SolveRiddlesConfig> nameDict = new Dictionary<string, SolveRiddlesConfig>();
    }
}
