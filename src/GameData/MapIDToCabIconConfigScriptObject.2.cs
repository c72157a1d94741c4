using GamePlugins;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

using GamePlugins.Addressable;
using GamePlugins.CsvLocaExt;
using static GameData.BaseDataClass;

namespace GameData
{
    /// <summary>
    /// 读取MapIDToCabIconConfig.cs获取类型，读取Assets/DataScripts/SCSVs/地图设施类型转小窗图标.csv获取数据
    /// </summary>
    public class MapIDToCabIconConfigScriptObject : BaseDataClass
    {
        /// <summary>
        /// Rows as deserialized from the sheet; the id and name dictionaries below are built from
        /// this array.
        /// </summary>
        [JsonProperty("MapIDToCabIconConfig")]
        public MapIDToCabIconConfig[] MapIDToCabIconConfig;
        protected override void Clear()
        {
            // Clear leaves an empty array rather than null, so GenerateData and the copy in
            // PathchData can iterate it without a null check.
            MapIDToCabIconConfig = new MapIDToCabIconConfig[0];
            data = new Dictionary<int, MapIDToCabIconConfig>();
            nameDict = new Dictionary<string, MapIDToCabIconConfig>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, MapIDToCabIconConfig>();
            foreach (var item in MapIDToCabIconConfig)
            {
                // Indexer assignment means a later row with the same Uid or UName replaces the
                // earlier one instead of throwing.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public MapIDToCabIconConfig GetData(int id)
        {
            MapIDToCabIconConfig res = null;
            data.TryGetValue(id, out res);
            return res;
        }
        public MapIDToCabIconConfig GetData(string name)
        {
            MapIDToCabIconConfig res = null;
            nameDict.TryGetValue(name, out res);
            return res;
        }

        /// <inheritdoc />
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A key that parses as an int is looked up only by id, so a row whose name is all digits
        /// is never reached here. Example: "12" goes to GetData(12), never to nameDict["12"].
        /// </summary>
        public MapIDToCabIconConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
        /// <inheritdoc />
        public override Type GetDataType()
        {
            return typeof(MapIDToCabIconConfig);
        }

        /// <inheritdoc />
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patch in baseDataClassPatch.patchData)
                {
                    var single = TryGetData(patch.key);
                    if (single != null)
                    {
                        // Patch changes the row in place, so the array and the id dictionary keep
                        // the same object; the name key is written again because the patch may
                        // change UName.
                        single.Patch(patch.json);
                        nameDict[single.UName] = single;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Added rows go into the dictionaries and the array, so a later rebuild from the
                // array keeps them.
                var newdataList = new List<MapIDToCabIconConfig>(MapIDToCabIconConfig);
                foreach (var newSingleJson in baseDataClassPatch.newData)
                {
                    var newSingle = new MapIDToCabIconConfig();
                    JsonConvert.PopulateObject(newSingleJson, newSingle, GetJsonSerializerSettings());
                    data[newSingle.Uid] = newSingle;
                    nameDict[newSingle.UName] = newSingle;
                    newdataList.Add(newSingle);
                }
                MapIDToCabIconConfig = newdataList.ToArray();
            }
        }

        /// <inheritdoc />
        public override void AddData(BaseDataStorageClass newData)
        {
            // The as cast yields null for a row of another type, and that null is stored under its
            // keys.
            data[newData.Uid] = newData as MapIDToCabIconConfig;
            nameDict[newData.UName] = newData as MapIDToCabIconConfig;
        }

        /// <inheritdoc />
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Only the dictionaries are changed; the row stays in the array, so a rebuild from the
            // array restores it.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, MapIDToCabIconConfig> data = new Dictionary<int, MapIDToCabIconConfig>();
        public Dictionary<string, MapIDToCabIconConfig> nameDict = new Dictionary<string, MapIDToCabIconConfig>();
    }
}
