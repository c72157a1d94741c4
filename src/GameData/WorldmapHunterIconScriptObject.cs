/*
 * Defines hunter icons on the world map and their table. Each WorldmapHunterIcon holds one scene
 * id read from the JSON key mapID. WorldmapHunterIconScriptObject loads these records from the
 * JSON key WorldmapHunterIcon into an array. GenerateData then indexes them by Uid and UName, and
 * string lookups use TryGetData to pick one of those indexes. Patches and added records update the
 * indexes, and only new patch entries extend the array.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// GetCurrentData ties this record type to its table class.
    /// </summary>
    public class WorldmapHunterIcon : BaseDataStorageClass
    {
        [LabelText("实际场景ID")]
        [JsonProperty("mapID")]
        public int MapID;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<WorldmapHunterIconScriptObject>();
        }
    }

    public class WorldmapHunterIconScriptObject : BaseDataClass
    {
        [JsonProperty("WorldmapHunterIcon")] public WorldmapHunterIcon[] WorldmapHunterIcon;

        protected override void Clear()
        {
            WorldmapHunterIcon = new WorldmapHunterIcon[0];
            data = new Dictionary<int, WorldmapHunterIcon>();
            nameDict = new Dictionary<string, WorldmapHunterIcon>();
        }

        /// <summary>
        /// Rebuilds data and fills the current nameDict from the array. If two icons share a key,
        /// the later one is kept.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, WorldmapHunterIcon>();
            foreach (var item in WorldmapHunterIcon)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public WorldmapHunterIcon GetData(int id)
        {
            WorldmapHunterIcon result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public WorldmapHunterIcon GetData(string name)
        {
            WorldmapHunterIcon result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// The key is parsed first. "14" is looked up by Uid 14, and "camp" by UName "camp". A null
        /// key ends in an ArgumentNullException from the name lookup.
        /// </summary>
        public WorldmapHunterIcon TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(WorldmapHunterIcon);
        }

        /// <summary>
        /// Existing icons are found by id or name, patched in place, and indexed again in nameDict
        /// under their UName after the patch. Keys with no match have no effect.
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

            // Each new JSON string becomes a WorldmapHunterIcon, enters both indexes, and is
            // appended to a copy of the array that then becomes WorldmapHunterIcon.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<WorldmapHunterIcon>(WorldmapHunterIcon);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new WorldmapHunterIcon();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                WorldmapHunterIcon = list.ToArray();
            }
        }

        /// <summary>
        /// Touches only the indexes. An argument of another type is stored as null.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as WorldmapHunterIcon;
            nameDict[newData.UName] = newData as WorldmapHunterIcon;
        }

        /// <summary>
        /// The icon stays in the array, so running GenerateData again restores its index entries.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, WorldmapHunterIcon> data = new Dictionary<int, WorldmapHunterIcon>();
        public Dictionary<string, WorldmapHunterIcon> nameDict = new Dictionary<string, WorldmapHunterIcon>();
    }
}
