/*
 * Defines character traits and the table that holds them. A TraitData record carries rarity, a
 * generation rate, whether the player can roll it, its TraitType, starting kungfu, weapon, coin,
 * items and buff, relation and faction modifiers, and a point cost. TraitDataScriptObject loads
 * these records from the JSON key TraitData into an array. GenerateData indexes them by Uid and
 * UName, and the id or name lookups and patches rely on that indexing having run.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;
using SolriDor;

namespace GameData
{
    public class TraitData : BaseDataStorageClass
    {
        [LabelText("品质")]
        [JsonProperty("rarity")]
        public int Rarity;

        /// <summary>
        /// The inspector label calls this the chance of appearing. How the value is scaled or used
        /// is decided outside this file.
        /// </summary>
        [LabelText("出现几率")]
        [JsonProperty("genRate")]
        public float GenRate;

        [LabelText("主角能随到这个特征")]
        [JsonProperty("isUseByPlayer")]
        public bool IsUseByPlayer;

        [LabelText("类型")]
        [JsonProperty("traitType")]
        public TraitType TraitType;

        [LabelText("自带武功")]
        [JsonProperty("bonusKungfu")]
        public string BonusKungfu;

        [LabelText("默认武器")]
        [JsonProperty("defaultWeapon")]
        public string DefaultWeapon;

        [LabelText("自带金钱")]
        [JsonProperty("bonusCoin")]
        public int BonusCoin;

        [LabelText("自带物品")]
        [JsonProperty("bonusItem")]
        public KeyWithValues[] BonusItem;

        [LabelText("获得效果")]
        [JsonProperty("bonusBuff")]
        public string BonusBuff;

        [LabelText("角色关系修正")]
        [JsonProperty("characterRelationModifies")]
        public KeyWithValues[] CharacterRelationModifies;

        [LabelText("势力关系修正")]
        [JsonProperty("factionFameModifies")]
        public KeyWithValues[] FactionFameModifies;

        [LabelText("点数特征花费")]
        [JsonProperty("traitPointCost")]
        public int TraitPointCost;
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<TraitDataScriptObject>();
        }

        /// <summary>
        /// A plain case-sensitive substring test on UName. "DefaultBgTrait_2" and "XDefaultBgTrait"
        /// both return true, "defaultbgtrait" returns false, and a null UName would throw.
        /// </summary>
        public bool IsHidden()
        {
            return UName.Contains("DefaultBgTrait");
        }
    }


    public class TraitDataScriptObject : BaseDataClass
    {
        [JsonProperty("TraitData")] public TraitData[] TraitData;

        protected override void Clear()
        {
            TraitData = new TraitData[0];
            data = new Dictionary<int, TraitData>();
            nameDict = new Dictionary<string, TraitData>();
        }

        /// <summary>
        /// Rebuilds data from scratch while adding to the existing nameDict. For duplicate keys,
        /// the trait that appears last in the array is kept.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, TraitData>();
            foreach (var item in TraitData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }

        public TraitData GetData(int id)
        {
            TraitData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public TraitData GetData(string name)
        {
            TraitData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// An int-parsable key such as "105" is looked up only among Uids. Any other key, such as
        /// "brave", is looked up only among UNames, so a trait whose UName is all digits cannot be
        /// found through this method.
        /// </summary>
        public TraitData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override System.Type GetDataType()
        {
            return typeof(TraitData);
        }

        /// <summary>
        /// Records matched by id or name are patched in place and indexed again under their current
        /// UName. Unmatched patch keys are ignored without error.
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

            // Appends newly parsed traits to a copy of the array and also writes them into both
            // indexes. An incoming trait with an existing Uid replaces it in data, while the array
            // keeps both.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var list = new List<TraitData>(TraitData);
                foreach (var item in baseDataClassPatch.newData)
                {
                    var newData = new TraitData();
                    JsonConvert.PopulateObject(item, newData, GetJsonSerializerSettings());
                    data[newData.Uid] = newData;
                    nameDict[newData.UName] = newData;
                    list.Add(newData);
                }

                TraitData = list.ToArray();
            }
        }

        /// <summary>
        /// Index-only insertion. A non-TraitData argument is stored as null because of the as cast.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as TraitData;
            nameDict[newData.UName] = newData as TraitData;
        }

        /// <summary>
        /// Removes both index entries. The TraitData array still contains the trait, and
        /// GenerateData would index it again.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, TraitData> data = new Dictionary<int, TraitData>();
        public Dictionary<string, TraitData> nameDict = new Dictionary<string, TraitData>();
    }
}
