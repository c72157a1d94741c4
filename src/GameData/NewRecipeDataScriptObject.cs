/*
 * Loads the recipe table and derives lookup caches from it. NewRecipeData rows name a required
 * ability and level, a product, consumed recipe keys and consumed materials.
 * NewRecipeDataScriptObject indexes rows by Uid and UName the same way as the other tables, then
 * OnPostAllDataGenerated uses the item table to rewrite material keys as item ids. It also groups
 * recipes by ability, maps each consumed recipe key to the recipes using it, and lists product
 * item names by item type. Those caches need the item table loaded and are rebuilt only when that
 * method runs.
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
using SolriDor;

namespace GameData
{
    public class NewRecipeData : BaseDataStorageClass
    {
        [LabelText("所需能力")]
        [JsonProperty("needAbility")]
        public string NeedAbility;
        [LabelText("所需能力等级")]
        [JsonProperty("needAbilityLv")]
        public int NeedAbilityLv;
        [LabelText("配方产物")]
        [JsonProperty("GetItem")]
        public KeyWithValues GetItem;
        [LabelText("消耗的配方")]
        [JsonProperty("recipeData")]
        public string[] RecipeData;
        [LabelText("消耗的材料")]
        [JsonProperty("needGoods")]
        public KeyWithValues[] NeedGoods;


        /// <inheritdoc />
        public override BaseDataClass GetCurrentData()
        {
            // Returns the recipe container from GetGameData, linking a row back to its table.
            return GetGameData<NewRecipeDataScriptObject>();
        }

    }


    /// <summary>
    /// 读取NewRecipeData.cs获取类型，读取Assets/DataScripts/SCSVs/新配方表.csv获取数据
    /// </summary>
    public class NewRecipeDataScriptObject : BaseDataClass
    {
        [JsonProperty("NewRecipeData")]
        public NewRecipeData[] NewRecipeData;
        protected override void Clear()
        {
            // Resets to empty, non-null collections; the derived caches are not touched and keep
            // their contents until OnPostAllDataGenerated runs again.
            NewRecipeData = new NewRecipeData[0];
            data = new Dictionary<int, NewRecipeData>();
            nameDict = new Dictionary<string, NewRecipeData>();
        }
        protected override void GenerateData()
        {
            data = new Dictionary<int, NewRecipeData>();
            foreach (var item in NewRecipeData)
            {
                // When two rows share a Uid or name, the later row wins in the dictionaries while
                // both stay in the array.
                data[item.Uid] = item;
                nameDict[item.UName] = item;
            }

        }
        public NewRecipeData GetData(int id)
        {
            NewRecipeData res = null;
            data.TryGetValue(id, out res);
            return res;
        }
        public NewRecipeData GetData(string name)
        {
            NewRecipeData res = null;
            nameDict.TryGetValue(name, out res);
            return res;
        }

        /// <inheritdoc />
        public override T GetData<T>(string name)
        {
            // Returns null when no row matches and also when the row cannot be cast to T.
            return TryGetData(name) as T;
        }

        public NewRecipeData TryGetData(string idOrName)
        {
            int id = -1;
            // Text that parses as an int is looked up as a Uid, and other text as a UName, so "15"
            // finds Uid 15 rather than a row named "15".
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }
        /// <inheritdoc />
        public override Type GetDataType()
        {
            return typeof(NewRecipeData);
        }

        /// <inheritdoc />
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patch in baseDataClassPatch.patchData)
                {
                    // Patch keys resolve by id or by name; a key with no matching row is skipped
                    // without any log.
                    var single = TryGetData(patch.key);
                    if (single != null)
                    {
                        single.Patch(patch.json);
                        // Adds the row under its current UName after patching; an entry under an
                        // earlier name stays.
                        nameDict[single.UName] = single;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newdataList = new List<NewRecipeData>(NewRecipeData);
                foreach (var newSingleJson in baseDataClassPatch.newData)
                {
                    var newSingle = new NewRecipeData();
                    // New rows are filled from JSON with the shared serializer settings and go
                    // into both dictionaries and the rebuilt array, but not into the derived
                    // caches.
                    JsonConvert.PopulateObject(newSingleJson, newSingle, GetJsonSerializerSettings());
                    data[newSingle.Uid] = newSingle;
                    nameDict[newSingle.UName] = newSingle;
                    newdataList.Add(newSingle);
                }
                NewRecipeData = newdataList.ToArray();
            }
        }

        /// <inheritdoc />
        public override void AddData(BaseDataStorageClass newData)
        {
            // Updates only the two lookup dictionaries; a row of another type is stored as null
            // after the as cast.
            data[newData.Uid] = newData as NewRecipeData;
            nameDict[newData.UName] = newData as NewRecipeData;
        }

        /// <inheritdoc />
        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Drops the row from both dictionaries only, so it remains in the array and in every
            // cache.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        /// <inheritdoc />
        public override void OnPostAllDataGenerated()
        {
            // All four caches are replaced with new, empty collections first, so calling this
            // again rebuilds them rather than adding duplicates.
            itemLearntRecipt = new Dictionary<string, List<int>>();
            ReciptByTypeDic = new Dictionary<ItemType, List<string>>();
            CacheList = new List<NewRecipeData>();
            CacheDicByAb = new Dictionary<string, List<NewRecipeData>>();
            foreach (var tempRecip in NewRecipeData)
            {
                NewRecipeData temp = tempRecip;
                foreach (var key in temp.NeedGoods)
                {
                    // The item table resolves the key by id or name; an item key "iron" whose item
                    // has Uid 301 is rewritten to "301", and a key already given as "301" stays
                    // "301".
                    if (BaseDataClass.GetGameData<ItemDataScriptObject>().TryGetData(key.key) != null)
                    {
                        key.key = BaseDataClass.GetGameData<ItemDataScriptObject>().TryGetData(key.key).Uid.ToString();
                    }
                    else
                    {
                        // An unresolved material key is logged and left unchanged, and the recipe
                        // is still cached.
                        Debug.LogError("没有找到" + temp + "中" + key.key + "数据");
                    }
                }
                // CacheList ends up holding every recipe, in the same order as the NewRecipeData
                // array.
                CacheList.Add(temp);
                
            }
            foreach (NewRecipeData t in CacheList)
            {
                // Groups recipes by NeedAbility in array order, so recipes with the same ability
                // share one list.
                if (CacheDicByAb.ContainsKey(t.NeedAbility))
                {
                    CacheDicByAb[t.NeedAbility].Add(t);
                }
                else
                {
                    List<NewRecipeData> tempList = new List<NewRecipeData>() { t };
                    CacheDicByAb.Add(t.NeedAbility, tempList);
                }
            }
            foreach (var temp in NewRecipeData)
            {
                foreach (var key in temp.RecipeData)
                {
                    // Null or empty recipe keys are skipped so blank entries do not create a cache
                    // key.
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (!itemLearntRecipt.ContainsKey(key))
                        {
                            itemLearntRecipt[key] = new List<int>();
                            // Maps each consumed recipe key to the Uids of the recipes that list
                            // it: if recipes 5 and 9 both list "R", the entry becomes R → [5, 9],
                            // and a recipe listing "R" twice is added only once.
                            itemLearntRecipt[key].Add(temp.Uid);
                        }
                        else
                        {
                            if (!itemLearntRecipt[key].Contains(temp.Uid))
                            {
                                itemLearntRecipt[key].Add(temp.Uid);
                            }
                        }
                    }
                }

                // Rows with no product or an empty product key add nothing to ReciptByTypeDic.
                if (temp.GetItem!=null&&!string.IsNullOrEmpty(temp.GetItem.key))
                {
                    var idata = GetGameData<ItemDataScriptObject>().TryGetData(temp.GetItem.key);
                    if (idata != null)
                    {
                        if (ReciptByTypeDic.ContainsKey(idata.Type))
                        {
                            // Each item type keeps a list of distinct product item names: two
                            // recipes producing the same item add its UName once.
                            if (!ReciptByTypeDic[idata.Type].Contains(idata.UName))
                            {
                                ReciptByTypeDic[idata.Type].Add(idata.UName);
                            }
                        }
                        else
                        {
                            ReciptByTypeDic.Add(idata.Type,new List<string>(){idata.UName});
                        }
                    }
                    else
                    {
                        // A product key the item table cannot resolve is logged, and that recipe
                        // is left out of ReciptByTypeDic.
                        Debug.LogError("配方表取不到物品表的数据" + temp.GetItem.key);
                    }
                }
            }

        }

        /// <summary>
        /// Primary lookup by Uid, filled in GenerateData and kept current by PathchData and
        /// AddData.
        /// </summary>
        public Dictionary<int, NewRecipeData> data = new Dictionary<int, NewRecipeData>();
        public Dictionary<string, NewRecipeData> nameDict = new Dictionary<string, NewRecipeData>();
        /// <summary>
        /// Maps a consumed recipe key to the Uids of the recipes that list it; built only by
        /// OnPostAllDataGenerated.
        /// </summary>
        public Dictionary<string, List<int>> itemLearntRecipt = new Dictionary<string, List<int>>();
        /// <summary>
        /// Item type to distinct product item names, taken from the resolved products of all
        /// recipes.
        /// </summary>
        public Dictionary<ItemType, List<string>> ReciptByTypeDic = new Dictionary<ItemType, List<string>>();
        public List<NewRecipeData> CacheList = new List<NewRecipeData>();
        /// <summary>
        /// Recipes grouped by their NeedAbility string, each list in array order.
        /// </summary>
        public Dictionary<string, List<NewRecipeData>> CacheDicByAb = new Dictionary<string, List<NewRecipeData>>();
    }
}
