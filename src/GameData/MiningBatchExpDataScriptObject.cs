/*
 * Holds the mining batch experience table. Each MiningBatchExpData row adds one Exp integer to the
 * inherited Uid and UName. MiningBatchExpDataScriptObject keeps the rows as an array, turns them
 * into id and name lookups in GenerateData, and lets PathchData, AddData and RemoveData change
 * those lookups afterwards.
 */
using GamePlugins;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

using GamePlugins.Addressable;
using GamePlugins.CsvLocaExt;
using static GameData.BaseDataClass;
using GamePlugins.InspectorEnhance;

namespace GameData
{
    public class MiningBatchExpData : BaseDataStorageClass
    {
        [LabelText("能力经验")]
        [JsonProperty("Exp")]
        public int Exp;


        /// <inheritdoc />
        public override BaseDataClass GetCurrentData()
        {
            // Gives a row its way back to the table through GetGameData with the experience
            // container type.
            return GetGameData<MiningBatchExpDataScriptObject>();
        }

    }


    /// <summary>
    /// 读取MiningBatchExpData.cs获取类型，读取Assets/DataScripts/SCSVs/采集批处理经验.csv获取数据
    /// </summary>
    public class MiningBatchExpDataScriptObject : BaseDataClass
    {
        [JsonProperty("MiningBatchExpData")]
        public MiningBatchExpData[] MiningBatchExpData;
        protected override void Clear()
        {
            // Clearing leaves empty, non-null collections so that code reading the table after a
            // reset simply finds no rows.
            MiningBatchExpData = new MiningBatchExpData[0];
            data = new Dictionary<int, MiningBatchExpData>();
            nameDict = new Dictionary<string, MiningBatchExpData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, MiningBatchExpData>();
            foreach (var item in MiningBatchExpData)
            {
                // Each row is written under its Uid and its UName; when two rows share a key, the
                // later one in the array wins.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public MiningBatchExpData GetData(int id)
        {
            MiningBatchExpData res = null;
            // An unknown id leaves res at null, which is what callers receive.
            data.TryGetValue(id, out res);
            return res;
        }
        public MiningBatchExpData GetData(string name)
        {
            MiningBatchExpData res = null;
            nameDict.TryGetValue(name, out res);
            return res;
        }

        /// <inheritdoc />
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public MiningBatchExpData TryGetData(string idOrName)
        {
            int id = -1;
            // "3" parses and goes to the Uid lookup, and any non-numeric text goes to the name
            // lookup; either path returns null when nothing matches.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
        /// <inheritdoc />
        public override Type GetDataType()
        {
            return typeof(MiningBatchExpData);
        }

        /// <inheritdoc />
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patch in baseDataClassPatch.patchData)
                {
                    // A key that resolves to no row means its patch is dropped silently.
                    var single = TryGetData(patch.key);
                    if (single != null)
                    {
                        single.Patch(patch.json);
                        nameDict[single.UName] = single;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The new array keeps every existing row first and then appends the new rows in
                // the order newData lists them.
                var newdataList = new List<MiningBatchExpData>(MiningBatchExpData);
                foreach (var newSingleJson in baseDataClassPatch.newData)
                {
                    var newSingle = new MiningBatchExpData();
                    // PopulateObject fills the blank row from the JSON using the serializer
                    // settings the base class supplies.
                    JsonConvert.PopulateObject(newSingleJson, newSingle, GetJsonSerializerSettings());
                    data[newSingle.Uid] = newSingle;
                    nameDict[newSingle.UName] = newSingle;
                    newdataList.Add(newSingle);
                }
                MiningBatchExpData = newdataList.ToArray();
            }
        }

        /// <inheritdoc />
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the dictionaries gain the row; the array does not, so rebuilding the lookups
            // from the array would lose it.
            data[newData.Uid] = newData as MiningBatchExpData;
            nameDict[newData.UName] = newData as MiningBatchExpData;
        }

        /// <inheritdoc />
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Removal likewise touches only the dictionaries, so the row is still in the array.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, MiningBatchExpData> data = new Dictionary<int, MiningBatchExpData>();
        public Dictionary<string, MiningBatchExpData> nameDict = new Dictionary<string, MiningBatchExpData>();
    }
}
