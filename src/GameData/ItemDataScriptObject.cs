/*
 * Defines the item record and its table. ItemData carries item fields read from JSON. It also has
 * helpers that load icon sprites through ResourceManager with a default fallback, a sort key built
 * from rarity and Uid, and properties that join to the chest, forge and forge effect tables by the
 * item's own Uid. ItemDataScriptObject keeps the loaded ItemData array and indexes it by Uid and
 * UName. Lookups by id, by name, or by a string that may be either return null for missing keys,
 * and PathchData applies patches and appends new items.
 */
using UnityEngine;
using XNode;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolriDor;
using SolriDor.GameFrameworks;
using GamePlugins.InspectorEnhance;
// =====================
// 脚本生成器自动生成文件
// 写在这不划算，还是写在外面吧
// =====================

namespace GameData
{
    public class ItemData : BaseDataStorageClass
    {
        [LabelText("场景资源")][JsonProperty("assetPath")]
        public string AssetPath;
        [LabelText("品质")][JsonProperty("rarity")]
        public int Rarity;
        [LabelText("价格")][JsonProperty("price")]
        public int Price;
        [LabelText("能否堆叠")][JsonProperty("isStackable")]
        public bool IsStackable;
        [LabelText("单位")][JsonProperty("unitName")]
        public string UnitName;
        [LabelText("图标")][JsonProperty("icon")]
        public string Icon;
        [LabelText("所属类别（子类）")][JsonProperty("type")]
        public ItemType Type;
        [LabelText("装备需求")][JsonProperty("equipRequire")]
        public KeyWithValues[] EquipRequire;
        [LabelText("装备后属性提升（主要）")][JsonProperty("equipBonus")]
        public KeyWithValues[] EquipBonus;
        [LabelText("装备后属性提升（附加）")][JsonProperty("equipBonusExt")]
        public KeyWithValues[] EquipBonusExt;
        [LabelText("装备后获得buff")]
        [JsonProperty("equipBuff")]
        public string[] EquipBuff;
        [LabelText("装备后给主角的私有buff池buff(立即生效无效)")]
        [JsonProperty("equipBuffToLeader")]
        public string[] EquipBuffToLeader;
        [LabelText("（秘籍）装备后修炼的武功名称")][JsonProperty("kungfuLearn")]
        public string KungfuLearn;
        [LabelText("可以在漫游使用（消耗）")][JsonProperty("useableInRoaming")]
        public bool UseableInRoaming;
        [LabelText("可以在战斗使用（消耗）")][JsonProperty("useableInBattle")]
        public bool UseableInBattle;
        [LabelText("使用的要求")]
        [JsonProperty("usageRestrict")]
        public CompareData[] UsageRestrict;
        [LabelText("消耗后效果")][JsonProperty("consumeEffect")]
        public MultiDataRef<BuffData, BuffDataScriptObject> ConsumeEffect;
        [LabelText("主属性经验类别")][JsonProperty("consumeExp")]
        public string ConsumeExp;
        [LabelText("流通规则")][JsonProperty("waysOfComm")]
        public string[] WaysOfComm;
        [LabelText("暗器对应武功分级数据")][JsonProperty("hidWepKungfu")]
        public string HidWepKungfu;
        [LabelText("喜好物标签，多个英逗分隔")][JsonProperty("favTags")]
        public List<string> FavTags;
        [LabelText("能否批量使用（仅限消耗品）")][JsonProperty("canBulkUse")]
        public bool CanBulkUse;
        public override BaseDataClass GetCurrentData()
        {
            return BaseDataClass.GetGameData<ItemDataScriptObject>();
        }
        /// <summary>
        /// Any exception from loading the named icon is swallowed and treated like a missing
        /// sprite, and the caller gets Default.png from the same folder instead. For example, Icon
        /// "sword" first tries UI/Icons/Item/sword.png.
        /// </summary>
        public Sprite GetIcon()
        {
            Sprite result = null;
            try
            {
                result = ResourceManager.Instance.GetSprite("UI/Icons/Item/" + Icon + ".png", true, false);
            }
            catch
            {
            }

            if (result == null)
            {
                result = ResourceManager.Instance.GetSprite("UI/Icons/Item/Default.png", true, false);
            }
            return result;
        }
        /// <summary>
        /// Uses the same lookup and fallback as GetIcon, but under UI/Icons/ItemSml.
        /// </summary>
        public Sprite GetSmallIcon()
        {
            Sprite result = null;
            try
            {
                result = ResourceManager.Instance.GetSprite("UI/Icons/ItemSml/" + Icon + ".png", true, false);
            }
            catch
            {
            }

            if (result == null)
            {
                result = ResourceManager.Instance.GetSprite("UI/Icons/ItemSml/Default.png", true, false);
            }
            return result;
        }
        /// <summary>
        /// Unlike the icon getters, this has no try/catch, so an exception from GetSprite reaches
        /// the caller. A null result falls back to the rarity 0 frame. For example, Rarity 3 loads
        /// UI/Rarity/Item_3.png.
        /// </summary>
        public Sprite GetIconRarity()
        {
            Sprite result = ResourceManager.Instance.GetSprite("UI/Rarity/Item_" + Rarity + ".png", true, false);

            if (result == null)
            {
                result = ResourceManager.Instance.GetSprite("UI/Rarity/Item_0.png", true, false);
            }
            return result;
        }
        /// <summary>
        /// Sort key in which higher rarity gives a smaller value and Uid breaks ties. Rarity 2 with
        /// Uid 5 gives -19999995, and Rarity 1 with Uid 5 gives -9999995, so ascending order lists
        /// rarity 2 first. Rarity order holds only while Uid stays below 10000000.
        /// </summary>
        public int Piror { get { return Rarity * -10000000 + Uid; } }
        /// <summary>
        /// Looks up the chest record that shares this item's Uid on every access. It is null when
        /// the item has no chest row, and that is what IsChest tests.
        /// </summary>
        public ChestItemData ChestItemData
        {
            get
            {
                return GetGameData<ChestItemDataScriptObject>().GetData(Uid);
            }
        }

        public bool IsChest
        {
            get
            {
                return ChestItemData != null;
            }
        }

        /// <summary>
        /// Builds a new list on each access. It finds the forge row with this item's Uid, then
        /// resolves each BonusExt key in the forge effect table and skips keys with no match. No
        /// forge row, or a row without BonusExt, gives an empty list.
        /// </summary>
        public List<ItemForgeEffectData> ForgeEffectTempletes
        {
            get
            {
                var forgeData = GetGameData<ItemForgeDataScriptObject>().GetData(Uid);
                if (forgeData == null || forgeData.BonusExt == null)
                {
                    return new List<ItemForgeEffectData>();
                }
                List<ItemForgeEffectData> list = new List<ItemForgeEffectData>();
                foreach (var item in forgeData.BonusExt)
                {
                    // GetData(string) is the name lookup, so a numeric key is not parsed as a Uid
                    // here.
                    var temp = GetGameData<ItemForgeEffectDataScriptObject>().GetData(item.key);
                    if (temp != null)
                    {
                        list.Add(temp);
                    }
                }
                return list;
            }
        }
    }

    public class ItemDataScriptObject : BaseDataClass
    {
        [JsonProperty("ItemData")]
        public ItemData[] ItemData;
        protected override void Clear()
        {
            ItemData = new ItemData[0];
            data = new Dictionary<int, ItemData>();
            nameDict = new Dictionary<string, ItemData>();
        }
        protected override void GenerateData()
        {
            // A repeated Uid or UName overwrites the earlier entry rather than throwing.
            data = new Dictionary<int, ItemData>();
            foreach (var item in ItemData)
            {
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }
        }
        public ItemData GetData(int id)
        {
            ItemData result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public ItemData GetData(string name)
        {
            ItemData result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public ItemData TryGetData(string idOrName)
        {
            // "1001" is looked up as Uid 1001, so an item whose UName is "1001" is never reached
            // through this method.
            int id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(ItemData);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var singlePatcher in baseDataClassPatch.patchData)
                {
                    var currentData = TryGetData(singlePatcher.key);
                    if (currentData != null)
                    {
                        currentData.Patch(singlePatcher.json);
                        // The item is registered again under its UName, since the patch json may
                        // rename it.
                        nameDict[currentData.UName] = currentData;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // New items go into both indexes and into a copy of the array, which then replaces
                // ItemData.
                var list = new List<ItemData>(ItemData);
                foreach (var json in baseDataClassPatch.newData)
                {
                    var currentData = new ItemData();
                    JsonConvert.PopulateObject(json, currentData, GetJsonSerializerSettings());
                    data[currentData.Uid] = currentData;
                    nameDict[currentData.UName] = currentData;
                    list.Add(currentData);
                }
                ItemData = list.ToArray();
            }
        }
        public override void AddData(BaseDataStorageClass newData)
        {
            // Only the indexes change, and the ItemData array stays the same. An object of another
            // type is stored as null.
            data[newData.Uid] = newData as ItemData;
            nameDict[newData.UName] = newData as ItemData;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Dictionary.Remove ignores keys that are absent, so removing an unindexed item does
            // nothing.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }
        public Dictionary<int, ItemData> data = new Dictionary<int, ItemData>();
        public Dictionary<string, ItemData> nameDict = new Dictionary<string, ItemData>();
    }
}
