/*
 * Holds the mining table that drives gathering. Each MiningData row lists cost, drop, animation
 * and reward settings, and MiningDataScriptObject indexes all rows by Uid and by UName. After
 * GenerateData fills both dictionaries, GetData and TryGetData answer lookups by id or name.
 * PathchData, AddData and RemoveData adjust the table later, and only PathchData's new-row path
 * also grows the array.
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
    public class MiningData : BaseDataStorageClass
    {
        [LabelText("恢复周期(刻)")]
        [JsonProperty("revertTime")]
        public int RevertTime;
        [LabelText("最大次数")]
        [JsonProperty("MiningMaxNum")]
        public int MiningMaxNum;
        [LabelText("需要技能类型")]
        [JsonProperty("SkillType")]
        public string SkillType;
        [LabelText("需要技能等级")]
        [JsonProperty("SkillLevel")]
        public int SkillLevel;
        [LabelText("消耗体力")]
        [JsonProperty("CostEnergy")]
        public int CostEnergy;
        [LabelText("消耗道具")]
        [JsonProperty("CostItem")]
        public int[] CostItem;
        [LabelText("消耗时间(刻)")]
        [JsonProperty("CostTime")]
        public int CostTime;
        [LabelText("消耗时间的提示key")]
        [JsonProperty("CostTimeTipKey")]
        public string CostTimeTipKey;
        [LabelText("选项文本key")]
        [JsonProperty("SelectionTextKey")]
        public string SelectionTextKey;
        /// <summary>
        /// Drops are kept as a flat int array; the label describes its grouping, which this class
        /// does not check.
        /// </summary>
        [LabelText("掉落道具(周期:物品id,数量,权重) (非周期:id,数量)")]
        [JsonProperty("DropItem")]
        public int[] DropItem;
        [LabelText("隐藏道具(周期:物品id,数量,权重) (非周期:不可用)")]
        [JsonProperty("DropSpeItem")]
        public int[] DropSpeItem;
        [LabelText("掉落buff(id,权重)")]
        [JsonProperty("DropBuff")]
        public int[] DropBuff;
        /// <summary>
        /// DropPro is a single string, unlike the int-array drop fields, so any parsing into name,
        /// value and weight happens elsewhere.
        /// </summary>
        [LabelText("掉落属性(属性名,属性值,权重)")]
        [JsonProperty("DropPro")]
        public string DropPro;
        [LabelText("动画类型(0矿 1木 2药)")]
        [JsonProperty("AniType")]
        public int AniType;
        [LabelText("动画下面的文字")]
        [JsonProperty("AniTip")]
        public string AniTip;
        [LabelText("动画帧间隔")]
        [JsonProperty("FrameTime")]
        public float FrameTime;
        [LabelText("动画总时长")]
        [JsonProperty("MaxTime")]
        public float MaxTime;
        [LabelText("是否描边")]
        [JsonProperty("OutLine")]
        public int OutLine;
        [LabelText("采空后图片消失")]
        [JsonProperty("HideOnEmpty")]
        public int HideOnEmpty;
        [LabelText("鼠标样式")]
        [JsonProperty("MouseType")]
        public int MouseType;
        [LabelText("奖励臂力经验")]
        [JsonProperty("StrExp")]
        public int StrExp;
        [LabelText("资源等级")]
        [JsonProperty("Level")]
        public int Level;
        /// <summary>
        /// Loaded as a string array from the JSON; nothing in this class reads it.
        /// </summary>
        [LabelText("Buff动态触发器标签")]
        [JsonProperty("LabelsForDynamicModifier")]
        public string[] LabelsForDynamicModifier;


        /// <inheritdoc />
        public override BaseDataClass GetCurrentData()
        {
            // Returns the MiningDataScriptObject container from GetGameData so a row can reach its
            // own table.
            return GetGameData<MiningDataScriptObject>();
        }

    }


    /// <summary>
    /// 读取MiningData.cs获取类型，读取Assets/DataScripts/SCSVs/采集.csv获取数据
    /// </summary>
    public class MiningDataScriptObject : BaseDataClass
    {
        [JsonProperty("MiningData")]
        public MiningData[] MiningData;
        protected override void Clear()
        {
            // Empty, non-null replacements keep GetData and the loops in GenerateData and
            // PathchData from failing after a reset.
            MiningData = new MiningData[0];
            data = new Dictionary<int, MiningData>();
            nameDict = new Dictionary<string, MiningData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, MiningData>();
            foreach (var item in MiningData)
            {
                // With duplicate keys the last row in the array ends up in the dictionaries,
                // though every row remains in the array.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public MiningData GetData(int id)
        {
            MiningData res = null;
            data.TryGetValue(id, out res);
            return res;
        }
        public MiningData GetData(string name)
        {
            MiningData res = null;
            nameDict.TryGetValue(name, out res);
            return res;
        }

        /// <inheritdoc />
        public override T GetData<T>(string name)
        {
            // The as cast turns a row that is not a T into null, the same result as a failed
            // lookup.
            return TryGetData(name) as T;
        }

        public MiningData TryGetData(string idOrName)
        {
            int id = -1;
            // The choice between id and name depends only on whether the text parses as an int, so
            // "7" finds Uid 7 even if some row is named "7".
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
        /// <inheritdoc />
        public override Type GetDataType()
        {
            return typeof(MiningData);
        }

        /// <inheritdoc />
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patch in baseDataClassPatch.patchData)
                {
                    // Resolving through TryGetData means a patch key may name a row by id or by
                    // UName; keys that resolve to nothing are ignored.
                    var single = TryGetData(patch.key);
                    if (single != null)
                    {
                        single.Patch(patch.json);
                        // Patch may change UName, so the row is added under its current name; the
                        // dictionary entry for any former name is left in place.
                        nameDict[single.UName] = single;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copying into a list lets new rows be appended, and the array field is replaced
                // only after the loop finishes.
                var newdataList = new List<MiningData>(MiningData);
                foreach (var newSingleJson in baseDataClassPatch.newData)
                {
                    var newSingle = new MiningData();
                    JsonConvert.PopulateObject(newSingleJson, newSingle, GetJsonSerializerSettings());
                    // A new row whose Uid is already taken replaces the old one in the
                    // dictionaries while the array keeps both.
                    data[newSingle.Uid] = newSingle;
                    nameDict[newSingle.UName] = newSingle;
                    newdataList.Add(newSingle);
                }
                MiningData = newdataList.ToArray();
            }
        }

        /// <inheritdoc />
        public override void AddData(BaseDataStorageClass newData)
        {
            // A wrong row type becomes null through the as cast, and that null is stored under
            // both keys.
            data[newData.Uid] = newData as MiningData;
            nameDict[newData.UName] = newData as MiningData;
        }

        /// <inheritdoc />
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Removal touches only the dictionaries, so the row is still present in the MiningData
            // array.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, MiningData> data = new Dictionary<int, MiningData>();
        public Dictionary<string, MiningData> nameDict = new Dictionary<string, MiningData>();
    }
}
