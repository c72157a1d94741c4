/*
 * Loads and indexes the mining batch table. MiningBatchData is one row, and
 * MiningBatchDataScriptObject holds all rows in an array plus two dictionaries, one keyed by Uid
 * and one by UName. GenerateData builds the dictionaries from the array, and the lookups resolve
 * either an id or a name. PathchData edits rows or appends new ones, while AddData and RemoveData
 * touch only the dictionaries and leave the array as it was.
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
    public class MiningBatchData : BaseDataStorageClass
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
        [LabelText("需要技能类型")]
        [JsonProperty("TypeLevel")]
        public int TypeLevel;
        [LabelText("消耗道具")]
        [JsonProperty("CostItem")]
        public int[] CostItem;
        [LabelText("缺少道具时的提示key")]
        [JsonProperty("CostitemZeroTip")]
        public string CostitemZeroTip;
        [LabelText("掉落道具(周期:物品id,数量,权重)")]
        [JsonProperty("DropItem")]
        public int[] DropItem;
        [LabelText("隐藏道具(周期:物品id,数量,权重)")]
        [JsonProperty("DropSpeItem")]
        public int[] DropSpeItem;
        [LabelText("保底道具(id,权重)")]
        [JsonProperty("DefeatItemID")]
        public int[] DefeatItemID;
        [LabelText("动画类型")]
        [JsonProperty("AniType")]
        public int AniType;
        [LabelText("动画帧间隔")]
        [JsonProperty("FrameTime")]
        public float FrameTime;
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
        [LabelText("资源等级(甲3乙2丙1丁0)")]
        [JsonProperty("Level")]
        public int Level;


        /// <inheritdoc />
        public override BaseDataClass GetCurrentData()
        {
            // Lets a row reach its owning table by asking GetGameData for the
            // MiningBatchDataScriptObject container.
            return GetGameData<MiningBatchDataScriptObject>();
        }

    }


    /// <summary>
    /// 读取MiningBatchData.cs获取类型，读取Assets/DataScripts/SCSVs/采集批处理数据.csv获取数据
    /// </summary>
    public class MiningBatchDataScriptObject : BaseDataClass
    {
        [JsonProperty("MiningBatchData")]
        public MiningBatchData[] MiningBatchData;
        protected override void Clear()
        {
            // Resets to an empty array and new empty dictionaries rather than null, so later
            // lookups and loops find nothing instead of throwing.
            MiningBatchData = new MiningBatchData[0];
            data = new Dictionary<int, MiningBatchData>();
            nameDict = new Dictionary<string, MiningBatchData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, MiningBatchData>();
            foreach (var item in MiningBatchData)
            {
                // Rows sharing a Uid or UName overwrite earlier ones here, so a lookup returns the
                // last such row while the array still holds all of them.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public MiningBatchData GetData(int id)
        {
            MiningBatchData res = null;
            // TryGetValue leaves res null for an unknown id, so a missing row yields null rather
            // than an exception.
            data.TryGetValue(id, out res);
            return res;
        }
        public MiningBatchData GetData(string name)
        {
            MiningBatchData res = null;
            nameDict.TryGetValue(name, out res);
            return res;
        }

        /// <inheritdoc />
        public override T GetData<T>(string name)
        {
            // Yields null both when nothing matches and when the row is not a T.
            return TryGetData(name) as T;
        }

        public MiningBatchData TryGetData(string idOrName)
        {
            int id = -1;
            // Any string int.TryParse accepts counts as an id: "12" looks up Uid 12 and "ore"
            // looks up that name, so a row whose name is all digits is reachable only by Uid. A
            // null string fails the parse and then makes the name dictionary throw.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
        /// <inheritdoc />
        public override Type GetDataType()
        {
            return typeof(MiningBatchData);
        }

        /// <inheritdoc />
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patch in baseDataClassPatch.patchData)
                {
                    // Patch keys go through TryGetData, so they may be an id or a name; a key
                    // matching no row is skipped without notice.
                    var single = TryGetData(patch.key);
                    if (single != null)
                    {
                        single.Patch(patch.json);
                        // Registers the row under its UName after the patch has run; an entry
                        // under an earlier name is not removed.
                        nameDict[single.UName] = single;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newdataList = new List<MiningBatchData>(MiningBatchData);
                foreach (var newSingleJson in baseDataClassPatch.newData)
                {
                    var newSingle = new MiningBatchData();
                    // Each JSON string fills a fresh row with the shared serializer settings; a
                    // repeated Uid replaces the old row in the dictionaries, but both rows stay in
                    // the array.
                    JsonConvert.PopulateObject(newSingleJson, newSingle, GetJsonSerializerSettings());
                    data[newSingle.Uid] = newSingle;
                    nameDict[newSingle.UName] = newSingle;
                    newdataList.Add(newSingle);
                }
                // The array becomes the old rows followed by the new ones, in newData order.
                MiningBatchData = newdataList.ToArray();
            }
        }

        /// <inheritdoc />
        public override void AddData(BaseDataStorageClass newData)
        {
            // The as cast gives null for a row of another type, and that null is still stored
            // under the given Uid and name.
            data[newData.Uid] = newData as MiningBatchData;
            nameDict[newData.UName] = newData as MiningBatchData;
        }

        /// <inheritdoc />
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, MiningBatchData> data = new Dictionary<int, MiningBatchData>();
        public Dictionary<string, MiningBatchData> nameDict = new Dictionary<string, MiningBatchData>();
    }
}
