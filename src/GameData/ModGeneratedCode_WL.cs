/*
 * Holds five generated pairs of game-data tables for item rarity, kungfu, kungfu experience,
 * kungfu levels and kungfu moves. In each pair, a row class derives from BaseDataStorageClass and
 * is filled from JSON through its JsonProperty keys. The matching ScriptObject class keeps the
 * rows in an array plus two lookup dictionaries, one by Uid and one by UName. GenerateData indexes
 * the array, GetData and TryGetData read the dictionaries, and PathchData applies mod patches that
 * update rows in place or append new rows to both the dictionaries and the array.
 * KungfuDataScriptObject also keeps a basic-attack list built in OnPostDataGenerated, and
 * KungfuMoveData resolves its debuffs through BuffDataScriptObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.Events;

using Newtonsoft.Json;

using GamePlugins;
using GamePlugins.Runtime;
using GamePlugins.Arch;
using GamePlugins.Audio;
using GamePlugins.Base;
using GamePlugins.Core;
using GamePlugins.InspectorEnhance;

using GameData;
using SolriDor;
using GameConfigs;

// <auto-generate>
namespace GameData {
    /// <summary>
    /// #ItemRarityData 自动生成代码
    /// <summary>
    public class ItemRarityData : BaseDataStorageClass {
        /// <summary>
        /// Each field below is read from the JSON key named in its JsonProperty. Some keys keep a
        /// capital first letter, such as StealingDiff and ForgeItemExpUp, so a data or patch file
        /// must use the exact key shown rather than a guessed camel-case form.
        /// </summary>
        [LabelText("好感度提升")]
        [JsonProperty("relationInc")]
        public int RelationInc;
        [LabelText("暗取难度")]
        [JsonProperty("StealingDiff")]
        public int StealingDiff;
        [LabelText("作为食物被吃提升体质成长")]
        [JsonProperty("conExpAsMeal")]
        public int ConExpAsMeal;
        [LabelText("跟商人购买对应品质物品时的好感倍率")]
        [JsonProperty("fameRelationMultpier")]
        public decimal FameRelationMultpier;
        [LabelText("喂食给宠物吃提升的驯兽经验")]
        [JsonProperty("abilityExpForPetFeed")]
        public int AbilityExpForPetFeed;
        [LabelText("捡取时获得的探索经验")]
        [JsonProperty("abilityExpForPickUp")]
        public int AbilityExpForPickUp;
        [LabelText("打造/合成物品时获得的能力经验")]
        [JsonProperty("ForgeItemExpUp")]
        public int ForgeItemExpUp;
        [LabelText("暗取成功获取的经验值")]
        [JsonProperty("StealExpUp")]
        public int StealExpUp;
        [LabelText("鉴定物品时获取经验")]
        [JsonProperty("AppraisalExpUp")]
        public int AppraisalExpUp;
        [LabelText("鉴定物品获取的福缘经验")]
        [JsonProperty("AuthenticateLucExp")]
        public int AuthenticateLucExp;
        [LabelText("下毒时获取的经验")]
        [JsonProperty("PoisionExpUp")]
        public int PoisionExpUp;
        [LabelText("送礼时获得的口才经验")]
        [JsonProperty("speechExpAsGifting")]
        public int SpeechExpAsGifting;

        /// <summary>
        /// Returns the shared ItemRarityDataScriptObject table that holds every rarity row, found
        /// through the inherited GetGameData by the type given.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<ItemRarityDataScriptObject>();
        }
    }

    /// <summary>
    /// #ItemRarityData 自动生成代码
    /// <summary>
    public class ItemRarityDataScriptObject : BaseDataClass {
        /// <summary>
        /// Raw rows as deserialized. GenerateData indexes from this array, and PathchData replaces
        /// it with a longer copy when new rows arrive.
        /// </summary>
        [JsonProperty("ItemRarityData")]
        public ItemRarityData[] ItemRarityData;

        /// <summary>
        /// Resets to an empty array and fresh dictionaries, so any lookup made after this returns
        /// null until the data is generated again.
        /// </summary>
        protected override void Clear()
        {
            ItemRarityData = new ItemRarityData[0];
            data = new Dictionary<int, ItemRarityData>();
            nameDict = new Dictionary<string, ItemRarityData>();
        }

        /// <summary>
        /// Indexes the array by Uid into data and by UName into nameDict. Assigning through the
        /// indexer means a later row with the same key replaces an earlier one; for example, two
        /// rows with Uid 3 leave only the second reachable by id. data is recreated here, while
        /// nameDict is written into as it stands.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, ItemRarityData>();
            foreach (var itemRarityData in ItemRarityData)
            {
                data[itemRarityData.Uid] = itemRarityData;
                nameDict[itemRarityData.UName] = itemRarityData;
            }
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ItemRarityData GetData(int id)
        {
            // TryGetValue sets the out value to null when the id is absent, so a missing id
            // returns null instead of throwing.
            ItemRarityData itemRarityData = null;
            data.TryGetValue(id, out itemRarityData);
            return itemRarityData;
        }

        /// <summary>
        /// get data by unique name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ItemRarityData GetData(string name)
        {
            // Matches the whole UName with the dictionary's default, case-sensitive comparer. A
            // null name makes TryGetValue throw ArgumentNullException.
            ItemRarityData itemRarityData = null;
            nameDict.TryGetValue(name, out itemRarityData);
            return itemRarityData;
        }

        /// <summary>
        /// get data by uname
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override T GetData<T>(string name)
        {
            // Goes through TryGetData, so the string may be either an id or a UName. The as-cast
            // returns null both when nothing is found and when T is not a type the row can be cast
            // to.
            return TryGetData(name) as T;
        }

        /// <summary>
        /// 尝试通过名称或ID获取物品数据
        /// </summary>
        /// <param name="idOrName">ID或名称</param>
        /// <returns>物品数据实例</returns>
        public ItemRarityData TryGetData(string idOrName)
        {
            // Any string that parses as an int is treated only as an id. For example, "12" looks
            // up Uid 12 and returns null if that Uid is missing, without ever trying nameDict, so
            // a row whose UName is all digits cannot be reached through this method.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        /// <summary>
        /// Tells callers which row class this table holds.
        /// </summary>
        public override Type GetDataType()
        {
            return typeof(ItemRarityData);
        }

        /// <summary>
        /// Applies a mod patch in two passes. First, each patchData entry names an existing row by
        /// id or UName through TryGetData, and its JSON is merged into that row; keys that match no
        /// row are skipped. Second, each newData string becomes a brand-new row.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patchData in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patchData.key);
                    if (existingData != null)
                    {
                        // Patch changes the row object itself, so the entry under its Uid already
                        // points at the updated row. The nameDict write below registers it under
                        // the UName it has after patching, so a renamed row can be found by its
                        // new name.
                        existingData.Patch(patchData.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the array into a list so rows can be appended, then swaps the array for
                // the longer copy. For example, 10 existing rows plus 2 new strings give an array
                // of 12.
                var dataList = new List<ItemRarityData>(ItemRarityData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var newItem = new ItemRarityData();
                    // Fills a fresh row from the JSON using the table's serializer settings, so
                    // fields the JSON leaves out keep their C# defaults (0, false or null). A new
                    // row whose Uid or UName matches an existing row replaces that row in the
                    // dictionaries, while the old row stays in the array.
                    JsonConvert.PopulateObject(jsonStr, newItem, GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    dataList.Add(newItem);
                }
                ItemRarityData = dataList.ToArray();
            }
        }

        /// <summary>
        /// Registers the row in both lookups without touching the array. GetData can then find it,
        /// but code that walks the array will not see it.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as ItemRarityData;
            nameDict[newData.UName] = newData as ItemRarityData;
        }

        /// <summary>
        /// Removes the row's Uid and UName keys from both lookups; Dictionary.Remove ignores keys
        /// that are absent. The row stays in the array.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        /// <summary>
        /// Lookup by Uid, filled by GenerateData, PathchData and AddData and emptied by Clear.
        /// </summary>
        public Dictionary<int, ItemRarityData> data = new Dictionary<int, ItemRarityData>();
        /// <summary>
        /// Lookup by UName, written by the same methods as data and also rewritten when a patched
        /// row is registered again.
        /// </summary>
        public Dictionary<string, ItemRarityData> nameDict = new Dictionary<string, ItemRarityData>();
    }

    /// <summary>
    /// #KungfuData 自动生成代码
    /// <summary>
    public class KungfuData : BaseDataStorageClass {
        /// <summary>
        /// As in the rarity rows, each JSON key must match its JsonProperty exactly, including the
        /// lower-case first letter used throughout this class.
        /// </summary>
        [LabelText("属于绝活")]
        [JsonProperty("isUnique")]
        public bool IsUnique;
        [LabelText("绝招类别")]
        [JsonProperty("uniqueType")]
        public string UniqueType;
        [LabelText("占用玩家武功栏位")]
        [JsonProperty("isDisplayed")]
        public bool IsDisplayed;
        [LabelText("可以进行连击")]
        [JsonProperty("couldDualStrike")]
        public bool CouldDualStrike;
        [LabelText("武功大类")]
        [JsonProperty("kungfuType")]
        public KungfuType KungfuType;
        [LabelText("最高等级")]
        [JsonProperty("maxLevel")]
        public int MaxLevel;
        [LabelText("品质")]
        [JsonProperty("rarity")]
        public int Rarity;
        [LabelText("升级经验表")]
        [JsonProperty("levelUpExpNeed")]
        public string LevelUpExpNeed;
        [LabelText("外功主属性类型")]
        [JsonProperty("outerForceType")]
        public string OuterForceType;
        [LabelText("学习此武功需要的角色内力类型")]
        [JsonProperty("interForceType")]
        public InterForceType InterForceType;
        /// <summary>
        /// Array fields like this one stay null when the JSON omits their key, because unset fields
        /// keep their default value, so readers must allow null as well as an empty array.
        /// </summary>
        [LabelText("修炼需要的角色属性")]
        [JsonProperty("characterPropNeed")]
        public KeyWithValues[] CharacterPropNeed;
        [LabelText("使用需要的角色属性")]
        [JsonProperty("characterPropNeedToCast")]
        public KeyWithValues[] CharacterPropNeedToCast;
        [LabelText("图标资源")]
        [JsonProperty("icon")]
        public string Icon;
        [LabelText("角色动画名称（不是特效）")]
        [JsonProperty("animClipName")]
        public string AnimClipName;
        [LabelText("对敌人影响等级")]
        [JsonProperty("kungfuAffectLevelEnemy")]
        public KungfuTargetAffectLevel KungfuAffectLevelEnemy;
        [LabelText("对盟友影响等级")]
        [JsonProperty("kungfuAffectLevelAllie")]
        public KungfuTargetAffectLevel KungfuAffectLevelAllie;
        [LabelText("对自己影响等级")]
        [JsonProperty("kungfuAffectLevelSelf")]
        public KungfuTargetAffectLevel KungfuAffectLevelSelf;
        [LabelText("外功招式")]
        [JsonProperty("kungfuSpMoves")]
        public string[] KungfuSpMoves;
        [LabelText("外功受双方属性差影响")]
        [JsonProperty("kungfuDmgAftByPropsOffset")]
        public KeyWithValues[] KungfuDmgAftByPropsOffset;
        [LabelText("外功冷却出手次数")]
        [JsonProperty("coolDown")]
        public int CoolDown;
        [LabelText("武功使用特定的事件数据")]
        [JsonProperty("kungfuEventList")]
        public string KungfuEventList;
        [LabelText("是基础攻击（只要装备相应武器直接能用）")]
        [JsonProperty("isBasicAttack")]
        public bool IsBasicAttack;
        /// <summary>
        /// Holds ItemType values read from JSON through the table's serializer settings, which
        /// decide how each JSON value maps to an ItemType.
        /// </summary>
        [LabelText("释放需要的武器类型")]
        [JsonProperty("needWeaponToCast")]
        public ItemType[] NeedWeaponToCast;
        [LabelText("主功体buff")]
        [JsonProperty("activeInternalBuffs")]
        public string[] ActiveInternalBuffs;
        [LabelText("内功主功体效果（弃用）")]
        [JsonProperty("activeInternalEffect")]
        public string[] ActiveInternalEffect;
        [LabelText("内功辅助功体效果（弃用）")]
        [JsonProperty("nonActiveInternalEffect")]
        public string[] NonActiveInternalEffect;
        [LabelText("学习后附带Buff")]
        [JsonProperty("learntBuff")]
        public string LearntBuff;
        [LabelText("释放前附带buff")]
        [JsonProperty("castBuffs")]
        public string[] CastBuffs;
        [LabelText("能触发会心一击")]
        [JsonProperty("couldTriggerMegaBlow")]
        public bool CouldTriggerMegaBlow;
        /// <summary>
        /// Stored as decimal like the rarity multiplier, so it needs a cast before being mixed with
        /// float math; MaxDamageMultipyCount beside it is a separate int.
        /// </summary>
        [LabelText("复数目标的伤害衰减")]
        [JsonProperty("damageMultipyForMultiTarget")]
        public decimal DamageMultipyForMultiTarget;
        [LabelText("最多衰减倍数")]
        [JsonProperty("maxDamageMultipyCount")]
        public int MaxDamageMultipyCount;
        [LabelText("额外释放规则")]
        [JsonProperty("castRule")]
        public int CastRule;

        /// <summary>
        /// Returns the shared KungfuDataScriptObject table that holds every kungfu row.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<KungfuDataScriptObject>();
        }
    }

    /// <summary>
    /// #KungfuData 自动生成代码
    /// <summary>
    public class KungfuDataScriptObject : BaseDataClass {
        /// <summary>
        /// Raw kungfu rows. Both GenerateData and OnPostDataGenerated walk this array, so rows that
        /// exist only in the dictionaries are invisible to both.
        /// </summary>
        [JsonProperty("KungfuData")]
        public KungfuData[] KungfuData;

        /// <summary>
        /// Clears the array and both lookups but not allBasicAttack, which keeps its contents until
        /// OnPostDataGenerated runs again.
        /// </summary>
        protected override void Clear()
        {
            KungfuData = new KungfuData[0];
            data = new Dictionary<int, KungfuData>();
            nameDict = new Dictionary<string, KungfuData>();
        }

        /// <summary>
        /// Builds the same Uid and UName indexes as the rarity table, with the same last-row-wins
        /// rule for duplicate keys.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, KungfuData>();
            foreach (var kungfuData in KungfuData)
            {
                data[kungfuData.Uid] = kungfuData;
                nameDict[kungfuData.UName] = kungfuData;
            }
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KungfuData GetData(int id)
        {
            KungfuData kungfuData = null;
            // A missing id leaves kungfuData null, so callers must check the result before reading
            // fields such as MaxLevel.
            data.TryGetValue(id, out kungfuData);
            return kungfuData;
        }

        /// <summary>
        /// get data by unique name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public KungfuData GetData(string name)
        {
            KungfuData kungfuData = null;
            nameDict.TryGetValue(name, out kungfuData);
            return kungfuData;
        }

        /// <summary>
        /// get data by uname
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override T GetData<T>(string name)
        {
            // Returns null both for an unknown id or name and for a T that a KungfuData cannot be
            // cast to.
            return TryGetData(name) as T;
        }

        /// <summary>
        /// 尝试通过名称或ID获取物品数据
        /// </summary>
        /// <param name="idOrName">ID或名称</param>
        /// <returns>物品数据实例</returns>
        public KungfuData TryGetData(string idOrName)
        {
            int id = -1;
            // A numeric string resolves by Uid only; for example, TryGetData("7") never consults
            // nameDict.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(KungfuData);
        }

        /// <summary>
        /// Uses the same two-pass patch as the rarity table. A new row with isBasicAttack set to
        /// true does not join allBasicAttack until OnPostDataGenerated runs again.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patchData in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patchData.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patchData.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the current array so the appended rows extend it instead of replacing it.
                var dataList = new List<KungfuData>(KungfuData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var newItem = new KungfuData();
                    JsonConvert.PopulateObject(jsonStr, newItem, GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    dataList.Add(newItem);
                }
                KungfuData = dataList.ToArray();
            }
        }

        /// <summary>
        /// Adds to the lookups only, so the row is missing from both the array and allBasicAttack.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as KungfuData;
            nameDict[newData.UName] = newData as KungfuData;
        }

        /// <summary>
        /// Drops the lookup keys only; the row still appears in the array and, if it is a basic
        /// attack, in allBasicAttack.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, KungfuData> data = new Dictionary<int, KungfuData>();
        public Dictionary<string, KungfuData> nameDict = new Dictionary<string, KungfuData>();
        /// <summary>
        /// Cached subset of KungfuData whose IsBasicAttack is set, kept in array order and empty
        /// until OnPostDataGenerated has run.
        /// </summary>
        public List<KungfuData> allBasicAttack = new List<KungfuData>();
		 /// <summary>
		 /// Rebuilds the basic-attack cache from the array rather than from data. For example, an
		 /// array of 5 rows with 2 basic attacks gives a list of 2 in their array order, and rows
		 /// added only through AddData are not included.
		 /// </summary>
		 public override void OnPostDataGenerated()
        {
            allBasicAttack=new List<KungfuData>();
            foreach (var k in KungfuData)
            {
                if (k.IsBasicAttack)
                {
                    allBasicAttack.Add(k);
                }
            }
        }

    }

    /// <summary>
    /// #KungfuExpData 自动生成代码
    /// <summary>
    public class KungfuExpData : BaseDataStorageClass {
        /// <summary>
        /// The exp list is read as whole numbers, so a JSON value with a fraction does not fit this
        /// field.
        /// </summary>
        [LabelText("每级经验，第一个数是习得需要的经验")]
        [JsonProperty("expNeed")]
        public int[] ExpNeed;

        /// <summary>
        /// Returns the shared KungfuExpDataScriptObject table.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<KungfuExpDataScriptObject>();
        }
    }

    /// <summary>
    /// #KungfuExpData 自动生成代码
    /// <summary>
    public class KungfuExpDataScriptObject : BaseDataClass {
        /// <summary>
        /// Raw experience rows, indexed by GenerateData and extended by PathchData.
        /// </summary>
        [JsonProperty("KungfuExpData")]
        public KungfuExpData[] KungfuExpData;

        protected override void Clear()
        {
            KungfuExpData = new KungfuExpData[0];
            data = new Dictionary<int, KungfuExpData>();
            nameDict = new Dictionary<string, KungfuExpData>();
        }

        /// <summary>
        /// Indexes the rows by Uid and UName, letting a later duplicate key replace an earlier one.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, KungfuExpData>();
            foreach (var kungfuExpData in KungfuExpData)
            {
                data[kungfuExpData.Uid] = kungfuExpData;
                nameDict[kungfuExpData.UName] = kungfuExpData;
            }
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KungfuExpData GetData(int id)
        {
            // An unknown id gives null rather than an exception.
            KungfuExpData kungfuExpData = null;
            data.TryGetValue(id, out kungfuExpData);
            return kungfuExpData;
        }

        /// <summary>
        /// get data by unique name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public KungfuExpData GetData(string name)
        {
            KungfuExpData kungfuExpData = null;
            nameDict.TryGetValue(name, out kungfuExpData);
            return kungfuExpData;
        }

        /// <summary>
        /// get data by uname
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// 尝试通过名称或ID获取物品数据
        /// </summary>
        /// <param name="idOrName">ID或名称</param>
        /// <returns>物品数据实例</returns>
        public KungfuExpData TryGetData(string idOrName)
        {
            int id = -1;
            // Digits-only input is looked up as a Uid and nothing else.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(KungfuExpData);
        }

        /// <summary>
        /// Updates the named rows in place, then appends each newData row to the lookups and the
        /// array.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patchData in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patchData.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patchData.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var dataList = new List<KungfuExpData>(KungfuExpData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var newItem = new KungfuExpData();
                    JsonConvert.PopulateObject(jsonStr, newItem, GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    dataList.Add(newItem);
                }
                KungfuExpData = dataList.ToArray();
            }
        }

        /// <summary>
        /// Lookup-only registration; the array is left as it is.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as KungfuExpData;
            nameDict[newData.UName] = newData as KungfuExpData;
        }

        /// <summary>
        /// Removes both keys, and absent keys are ignored.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, KungfuExpData> data = new Dictionary<int, KungfuExpData>();
        public Dictionary<string, KungfuExpData> nameDict = new Dictionary<string, KungfuExpData>();
    }

    /// <summary>
    /// #KungfuLevelData 自动生成代码
    /// <summary>
    public class KungfuLevelData : BaseDataStorageClass {
        /// <summary>
        /// Like the other array fields, this stays null when the JSON omits the key.
        /// </summary>
        [LabelText("附加属性和解锁")]
        [JsonProperty("characterPropAdd")]
        public KeyWithValues[] CharacterPropAdd;
        [LabelText("释放方式")]
        [JsonProperty("kungfuCastType")]
        public KungfuCastType KungfuCastType;
        [LabelText("释放范围")]
        [JsonProperty("kungfuCastRange")]
        public int KungfuCastRange;
        [LabelText("作用范围")]
        [JsonProperty("kungfuAffectArea")]
        public string[] KungfuAffectArea;
        [LabelText("特效")]
        [JsonProperty("effectAnim")]
        public string EffectAnim;
        [LabelText("特效翻转规则")]
        [JsonProperty("kungfuEffectDirRule")]
        public KungfuEffectDirRule KungfuEffectDirRule;
        [LabelText("预演特效")]
        [JsonProperty("preEffectAnim")]
        public string PreEffectAnim;
        /// <summary>
        /// Stored as float, unlike the int costs and power below, so fractional seconds or rates
        /// can be written here.
        /// </summary>
        [LabelText("无视预演特效的技能特效延迟")]
        [JsonProperty("effectDelayIgnorePreEffect")]
        public float EffectDelayIgnorePreEffect;
        [LabelText("绝活值费用")]
        [JsonProperty("uniqueCost")]
        public int UniqueCost;
        [LabelText("外功内力费用")]
        [JsonProperty("epCost")]
        public int EpCost;
        [LabelText("外功威力")]
        [JsonProperty("power")]
        public int Power;
        [LabelText("外功招式概率")]
        [JsonProperty("spArtsRate")]
        public float SpArtsRate;
        [LabelText("内功加力效果")]
        [JsonProperty("internalAtk")]
        public int InternalAtk;
        [LabelText("内功护体效果")]
        [JsonProperty("internalDef")]
        public int InternalDef;
        /// <summary>
        /// A float like SpArtsRate; any range check on these rates is left to the code that reads
        /// them.
        /// </summary>
        [LabelText("内功触发概率")]
        [JsonProperty("internalActiveRate")]
        public float InternalActiveRate;
        [LabelText("动态修改器标签")]
        [JsonProperty("modifierTags")]
        public string[] ModifierTags;

        /// <summary>
        /// Returns the shared KungfuLevelDataScriptObject table.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<KungfuLevelDataScriptObject>();
        }
    }

    /// <summary>
    /// #KungfuLevelData 自动生成代码
    /// <summary>
    public class KungfuLevelDataScriptObject : BaseDataClass {
        /// <summary>
        /// Raw level rows, indexed by GenerateData and extended by PathchData.
        /// </summary>
        [JsonProperty("KungfuLevelData")]
        public KungfuLevelData[] KungfuLevelData;

        protected override void Clear()
        {
            KungfuLevelData = new KungfuLevelData[0];
            data = new Dictionary<int, KungfuLevelData>();
            nameDict = new Dictionary<string, KungfuLevelData>();
        }

        /// <summary>
        /// Indexes by Uid and UName, so a repeated key keeps only the last row in the array.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, KungfuLevelData>();
            foreach (var kungfuLevelData in KungfuLevelData)
            {
                data[kungfuLevelData.Uid] = kungfuLevelData;
                nameDict[kungfuLevelData.UName] = kungfuLevelData;
            }
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KungfuLevelData GetData(int id)
        {
            // Returns null for an unknown id.
            KungfuLevelData kungfuLevelData = null;
            data.TryGetValue(id, out kungfuLevelData);
            return kungfuLevelData;
        }

        /// <summary>
        /// get data by unique name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public KungfuLevelData GetData(string name)
        {
            KungfuLevelData kungfuLevelData = null;
            nameDict.TryGetValue(name, out kungfuLevelData);
            return kungfuLevelData;
        }

        /// <summary>
        /// get data by uname
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// 尝试通过名称或ID获取物品数据
        /// </summary>
        /// <param name="idOrName">ID或名称</param>
        /// <returns>物品数据实例</returns>
        public KungfuLevelData TryGetData(string idOrName)
        {
            int id = -1;
            // A numeric string goes to the Uid lookup only and never falls back to the name
            // lookup.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(KungfuLevelData);
        }

        /// <summary>
        /// Uses the same in-place update and append passes as the other tables in this file.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patchData in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patchData.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patchData.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The array grows by one entry for each newData string.
                var dataList = new List<KungfuLevelData>(KungfuLevelData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var newItem = new KungfuLevelData();
                    JsonConvert.PopulateObject(jsonStr, newItem, GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    dataList.Add(newItem);
                }
                KungfuLevelData = dataList.ToArray();
            }
        }

        /// <summary>
        /// Registers the row in the lookups without touching the array.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as KungfuLevelData;
            nameDict[newData.UName] = newData as KungfuLevelData;
        }

        /// <summary>
        /// Removes the row from the lookups only.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, KungfuLevelData> data = new Dictionary<int, KungfuLevelData>();
        public Dictionary<string, KungfuLevelData> nameDict = new Dictionary<string, KungfuLevelData>();
    }

    /// <summary>
    /// #KungfuMoveData 自动生成代码
    /// <summary>
    public class KungfuMoveData : BaseDataStorageClass {
        /// <summary>
        /// The lowest kungfu level at which this move is read; the per-level arrays below start
        /// counting from it.
        /// </summary>
        [LabelText("解锁需要外功等级")]
        [JsonProperty("ulkReq")]
        public int UlkReq;
        /// <summary>
        /// One entry per level from UlkReq upward: index 0 holds the value at level UlkReq, because
        /// GetActionDecValue subtracts UlkReq from the level.
        /// </summary>
        [LabelText("杀集气值")]
        [JsonProperty("actionDec")]
        public int[] ActionDec;
        /// <summary>
        /// Indexed the same way as ActionDec; each non-empty entry is a buff name looked up in the
        /// buff table.
        /// </summary>
        [LabelText("招式造成的debuff")]
        [JsonProperty("debuffEffect")]
        public string[] DebuffEffect;
        [LabelText("debuff在效果后生效")]
        [JsonProperty("debuffActionAfterHitCheck")]
        public bool DebuffActionAfterHitCheck;

        /// <summary>
        /// Returns the shared KungfuMoveDataScriptObject table.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<KungfuMoveDataScriptObject>();
        }

        #region 参数解析

        /// <summary>
        /// 获取杀集气条值
        /// </summary>
        public int GetActionDecValue(int kungfuLevel)
        {
            // Converts the kungfu level into an index counted from the unlock level. With UlkReq 3
            // and kungfuLevel 5, idx is 2, so the third ActionDec entry is read; a level below
            // UlkReq gives a negative index.
            var idx = kungfuLevel - UlkReq;
            // Stays 0 unless TryGetValueAtIndex writes through the ref, so 0 is the result
            // whenever nothing is written.
            var value = 0;
            GameDllUtils.TryGetValueAtIndex(ActionDec, idx, ref value);
            return value;
        }

        /// <summary>
        /// 获取debuff数据
        /// </summary>
        /// <param name="kungfuLevel"></param>
        /// <returns></returns>
        public BuffData GetDebuffData(int kungfuLevel)
        {
            // Uses the same level-to-index mapping as GetActionDecValue; for example, UlkReq 2
            // with level 2 reads DebuffEffect[0].
            int idx = kungfuLevel - UlkReq;
            BuffData result = null;
            var debuffName = "";
            GameDllUtils.TryGetValueAtIndex(DebuffEffect, idx, ref debuffName);
            // A null or empty entry, or one the helper never writes, means no debuff; the method
            // then returns null without querying the buff table.
            if (!string.IsNullOrEmpty(debuffName))
            {
                // Resolves the name through BuffDataScriptObject's name lookup, so the result can
                // still be null when no buff has that name.
                result = GetGameData<BuffDataScriptObject>().GetData(debuffName);
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// #KungfuMoveData 自动生成代码
    /// <summary>
    public class KungfuMoveDataScriptObject : BaseDataClass {
        /// <summary>
        /// Raw move rows, indexed by GenerateData and extended by PathchData.
        /// </summary>
        [JsonProperty("KungfuMoveData")]
        public KungfuMoveData[] KungfuMoveData;

        protected override void Clear()
        {
            KungfuMoveData = new KungfuMoveData[0];
            data = new Dictionary<int, KungfuMoveData>();
            nameDict = new Dictionary<string, KungfuMoveData>();
        }

        /// <summary>
        /// Indexes by Uid and UName, letting a later duplicate key replace an earlier one.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, KungfuMoveData>();
            foreach (var kungfuMoveData in KungfuMoveData)
            {
                data[kungfuMoveData.Uid] = kungfuMoveData;
                nameDict[kungfuMoveData.UName] = kungfuMoveData;
            }
        }

        /// <summary>
        /// get data
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KungfuMoveData GetData(int id)
        {
            // Returns null for an unknown id, so callers check before calling GetActionDecValue or
            // GetDebuffData on the result.
            KungfuMoveData kungfuMoveData = null;
            data.TryGetValue(id, out kungfuMoveData);
            return kungfuMoveData;
        }

        /// <summary>
        /// get data by unique name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public KungfuMoveData GetData(string name)
        {
            KungfuMoveData kungfuMoveData = null;
            nameDict.TryGetValue(name, out kungfuMoveData);
            return kungfuMoveData;
        }

        /// <summary>
        /// get data by uname
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// 尝试通过名称或ID获取物品数据
        /// </summary>
        /// <param name="idOrName">ID或名称</param>
        /// <returns>物品数据实例</returns>
        public KungfuMoveData TryGetData(string idOrName)
        {
            int id = -1;
            // Digits-only input resolves by Uid only.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(KungfuMoveData);
        }

        /// <summary>
        /// Same two passes as the other tables: patch the named rows in place, then append new rows
        /// to the lookups and the array.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0){
                foreach (var patchData in baseDataClassPatch.patchData)
                {
                    var existingData = TryGetData(patchData.key);
                    if (existingData != null)
                    {
                        existingData.Patch(patchData.json);
                        nameDict[existingData.UName] = existingData;
                    }
                }
            }

            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the array so the new moves are appended after the existing ones.
                var dataList = new List<KungfuMoveData>(KungfuMoveData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var newItem = new KungfuMoveData();
                    JsonConvert.PopulateObject(jsonStr, newItem, GetJsonSerializerSettings());
                    data[newItem.Uid] = newItem;
                    nameDict[newItem.UName] = newItem;
                    dataList.Add(newItem);
                }
                KungfuMoveData = dataList.ToArray();
            }
        }

        /// <summary>
        /// Adds the row to the lookups without touching the array.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as KungfuMoveData;
            nameDict[newData.UName] = newData as KungfuMoveData;
        }

        /// <summary>
        /// Removes both keys, ignoring any that are absent; the array keeps the row.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, KungfuMoveData> data = new Dictionary<int, KungfuMoveData>();
        public Dictionary<string, KungfuMoveData> nameDict = new Dictionary<string, KungfuMoveData>();
    }
}
// </auto-generate>
