/*
 * Defines battle icons placed on the world map and their table. A WorldmapBattleIcon names a
 * preset battlefield, its world map and icon ids, a level range, a condition string, a talk NPC
 * and two flags. WorldmapBattleIconScriptObject reads these records from the JSON key
 * WorldmapBattleIcon, and GenerateData indexes them by Uid in data and by UName in nameDict.
 * OnPostAllDataGenerated then rewrites every condition string, replacing ASCII comparison
 * operators with symbol characters.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    public class WorldmapBattleIcon : BaseDataStorageClass
    {

        [LabelText("预设战斗数据uName")][JsonProperty("BattleFieldName")]
        public string BattleFieldName;
        [LabelText("所属大地图ID")][JsonProperty("WorldmapID")]
        public int WorldmapID;
        [LabelText("所属图标")][JsonProperty("IconID")]
        public int IconID;
        /// <summary>
        /// The label describes this as a two-element [min, max] pair. No length or order check is
        /// made here.
        /// </summary>
        [LabelText("等级区间 [最小,最大]")][JsonProperty("LevelLimit")]
        public int[] LevelLimit;
        [LabelText("开启条件")][JsonProperty("EvalCondition")]
        public string EvalCondition;
        [LabelText("剧情npc")][JsonProperty("TalkNpcID")]
        public int TalkNpcID;
        [LabelText("是否有选项")][JsonProperty("IsSelection")]
        public bool IsSelection;
        [LabelText("是否战败后结局")][JsonProperty("IsGameEndByFail")]
        public bool IsGameEndByFail;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<WorldmapBattleIconScriptObject>();
        }
    }

    public class WorldmapBattleIconScriptObject : BaseDataClass
    {
        [JsonProperty("WorldmapBattleIcon")] public WorldmapBattleIcon[] WorldmapBattleIcon;

        protected override void Clear()
        {
            WorldmapBattleIcon = new WorldmapBattleIcon[0];
            data = new Dictionary<int, WorldmapBattleIcon>();
            nameDict = new Dictionary<string, WorldmapBattleIcon>();
        }

        /// <summary>
        /// Creates a new data dictionary and adds to the existing nameDict. Duplicate Uids or
        /// UNames keep the last array entry.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, WorldmapBattleIcon>();
            foreach (var item in WorldmapBattleIcon)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public WorldmapBattleIcon GetData(int id)
        {
            WorldmapBattleIcon result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public WorldmapBattleIcon GetData(string name)
        {
            WorldmapBattleIcon result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// "9" parses and searches only by Uid; "fort" searches only by UName. A name made of
        /// digits alone is never matched.
        /// </summary>
        public WorldmapBattleIcon TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(WorldmapBattleIcon);
        }

        /// <summary>
        /// Patch keys resolve through TryGetData, and misses are skipped. A patched icon is written
        /// to nameDict again under its current UName.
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

            // New icons are parsed from JSON, indexed in both dictionaries, and appended to a
            // copied array that then replaces WorldmapBattleIcon. Their EvalCondition is converted
            // only if OnPostAllDataGenerated runs afterwards.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<WorldmapBattleIcon>(WorldmapBattleIcon);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new WorldmapBattleIcon();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                WorldmapBattleIcon = list.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as WorldmapBattleIcon;
            nameDict[newData.UName] = newData as WorldmapBattleIcon;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        /// <summary>
        /// Runs over every icon in the array, including ones appended by PathchData before this
        /// call.
        /// </summary>
        public override void OnPostAllDataGenerated()
        {
            foreach (var data in WorldmapBattleIcon)
            {
                // The order of replacement matters. Two-character operators are replaced before
                // the single "=", ">" and "<". For example, "lv>=10" becomes "lv≥10", whereas
                // replacing "=" first would leave ">＝" and then "＞＝". Likewise, "a!=b" becomes
                // "a≠b" and "x=1" becomes "x＝1".
                data.EvalCondition = data.EvalCondition.Replace(">=", "≥").Replace("<=", "≤").Replace("!=", "≠").Replace(">", "＞").Replace("<", "＜").Replace("=", "＝");
            }
        }

        public Dictionary<int, WorldmapBattleIcon> data = new Dictionary<int, WorldmapBattleIcon>();
        public Dictionary<string, WorldmapBattleIcon> nameDict = new Dictionary<string, WorldmapBattleIcon>();
    }
}
