/*
 * Defines the requirements for asking for instruction and the table that stores them. A TeacheData
 * record lists premise entries, item costs, the book it yields, and two flags: whether the
 * premises combine as AND, and whether the same faction is required. TeacheDataScriptObject reads
 * these records from the JSON key TeacheData into an array, then GenerateData indexes them by Uid
 * in data and by UName in nameDict. Lookups and patches depend on those indexes, so GenerateData
 * has to run first.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    public class TeacheData : BaseDataStorageClass
    {
        [LabelText("请教条件")] [JsonProperty("Premise")]
        public TeacheringData[] Premise;

        [LabelText("消耗")] [JsonProperty("consume")]
        public KeyWithValues[] Consume;

        [LabelText("产出")] [JsonProperty("GetBook")]
        public string GetBook;

        /// <summary>
        /// The inspector label reads "whether AND". Its evaluation against Premise happens outside
        /// this file.
        /// </summary>
        [LabelText("是否且")] [JsonProperty("AndOr")]
        public bool AndOr;

        [LabelText("是否需要同门同派")] [JsonProperty("IsFaction")]
        public bool IsFaction;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<TeacheDataScriptObject>();
        }
    }

    public class TeacheDataScriptObject : BaseDataClass
    {
        [JsonProperty("TeacheData")] public TeacheData[] TeacheData;

        protected override void Clear()
        {
            TeacheData = new TeacheData[0];
            data = new Dictionary<int, TeacheData>();
            nameDict = new Dictionary<string, TeacheData>();
        }

        /// <summary>
        /// Recreates data and writes into the existing nameDict. A later entry with the same Uid or
        /// UName overwrites an earlier one.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, TeacheData>();
            foreach (var item in TeacheData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public TeacheData GetData(int id)
        {
            TeacheData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public TeacheData GetData(string name)
        {
            TeacheData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Chooses the index by whether the string parses as an int. For example, "3" searches Uid
        /// 3 and "book_a" searches UName "book_a". A name made only of digits cannot be found this
        /// way.
        /// </summary>
        public TeacheData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(TeacheData);
        }

        /// <summary>
        /// Each patch key goes through TryGetData, and missing records are skipped. Because Patch
        /// may change UName, the record is written to nameDict again afterwards.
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

            // New JSON entries are populated into fresh TeacheData objects using
            // GetJsonSerializerSettings. They are indexed, collected on a copy of the array, and
            // the copy replaces TeacheData once the loop ends.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<TeacheData>(TeacheData);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new TeacheData();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                TeacheData = list.ToArray();
            }
        }

        /// <summary>
        /// The as cast yields null for any other record type, and that null is what gets stored.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as TeacheData;
            nameDict[newData.UName] = newData as TeacheData;
        }

        /// <summary>
        /// Removes the record from both indexes. The TeacheData array keeps it.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, TeacheData> data = new Dictionary<int, TeacheData>();
        public Dictionary<string, TeacheData> nameDict = new Dictionary<string, TeacheData>();
    }
}
