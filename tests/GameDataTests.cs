using System.Collections.Generic;
using System.Linq;
using GameData;
using Newtonsoft.Json;
using SolriDor.GameFrameworks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

namespace ModShare.Tests
{
    /// <summary>
    /// Table loading, lookup, caching per data group, mod patching and the compact field
    /// converters.
    /// </summary>
    public class GameDataTests
    {
        [Fact]
        public void TableLoadsFromJsonAndFindsRows()
        {
            Tables.Serve(("ItemData", Tables.Items));
            var items = BaseDataClass.GetGameData<ItemDataScriptObject>();

            Assert.Equal("金创药", items.GetData(1).UName);
            Assert.Equal(100, items.GetData("铁剑").Price);
            // A string key is tried as a Uid first and then as a name; "9" matches neither.
            Assert.Same(items.GetData(2), items.TryGetData("2"));
            Assert.Same(items.GetData(2), items.TryGetData("铁剑"));
            Assert.Same(items.GetData(1), items.GetData<ItemData>("金创药"));
            Assert.Null(items.TryGetData("9"));
            // Each row refers back to the table it was loaded into.
            Assert.Same(items, items.GetData(1).GetCurrentData());

            // A second parse starts from a cleared table.
            items.ParseJson(@"{""ItemData"":[{""Uid"":3,""UName"":""木剑""}]}");
            Assert.Null(items.GetData(1));
            Assert.Null(items.GetData("金创药"));
            Assert.Equal("木剑", items.GetData(3).UName);
        }

        [Fact]
        public void RegistryLoadsOncePerTypeAndGroup()
        {
            Tables.Serve(("ItemData", Tables.Items), ("DLC1/ItemData", @"{""ItemData"":[{""Uid"":7,""UName"":""DLC剑""}]}"));
            var items = BaseDataClass.GetGameData<ItemDataScriptObject>();
            // Repeat calls return the cached table, and the file is read only once.
            Assert.Same(items, BaseDataClass.GetGameData<ItemDataScriptObject>());
            Assert.Equal(new[] { "ItemData" }, Tables.Loads);

            // A group with its own file has its own table; one without shares Default.
            BaseDataClass.SetDlcMode("DLC1");
            Assert.Equal("DLC剑", BaseDataClass.GetGameData<ItemDataScriptObject>().GetData(7).UName);
            // DLC2 has no file of its own, so it falls back to the Default table.
            Assert.Same(items, BaseDataClass.GetGameData<ItemDataScriptObject>("DLC2"));
            // Resets the mode so that later lookups go to Default again.
            BaseDataClass.SetDlcMode("Default");

            // After clearing, the table is read again. A type with no served file yields null, not
            // an exception.
            BaseDataClass.ClearDataDictCache();
            Assert.NotSame(items, BaseDataClass.GetGameData<ItemDataScriptObject>());
            Assert.Null(BaseDataClass.GetGameData<BuffDataScriptObject>());
        }

        [Fact]
        public void WhileModsApplyTheCachedTableIsACopy()
        {
            Tables.Serve(("ItemData", Tables.Items));
            // While mods apply, the cache holds a copy, so patches never reach the object read
            // from disk.
            BaseDataClass.IsApplyingMod = true;
            var items = BaseDataClass.GetGameData<ItemDataScriptObject>();
            var fromDisk = (ItemDataScriptObject)Tables.Loaded.Single();
            Assert.NotSame(fromDisk, items);

            var patch = ScriptableObject.CreateInstance<BaseDataClassPatch>();
            patch.type = "GameData.ItemDataScriptObject";
            patch.patchData.Add(new BaseDataClassPatch.SingleDataPatcher { key = "1", json = @"{""price"":99}" });
            BaseDataClass.PatchData(patch);
            // Cleared so that later loads return the uncopied table.
            BaseDataClass.IsApplyingMod = false;

            Assert.Equal(99, items.GetData(1).Price);
            // The disk table keeps its price 20 and its list untouched.
            Assert.Equal(20, fromDisk.GetData(1).Price);
            Assert.Equal(new[] { "药" }, fromDisk.GetData(1).FavTags);
        }

        [Fact]
        public void WithNoLoaderTablesComeFromTheCatalog()
        {
            Tables.Serve();
            EditorHelper.loadGameDataFromDisk = null;
            var asset = ScriptableObject.CreateInstance<ItemDataScriptObject>();
            asset.ParseJson(Tables.Items);
            // With no disk loader, tables come from the catalog at .../data/<group>/<Type>.asset,
            // here group "Catalog".
            Addressables.AddToCatalog("Assets/__WuLin/GDData/GeneratedData/data/Catalog/ItemData.asset", asset);

            Assert.Same(asset, BaseDataClass.GetGameData<ItemDataScriptObject>("Catalog"));
        }

        [Fact]
        public void ModPatchPatchesAndAddsRows()
        {
            Tables.Serve(("ItemData", Tables.Items));
            var items = BaseDataClass.GetGameData<ItemDataScriptObject>();
            var patch = JsonConvert.DeserializeObject<BaseDataClassPatch>(@"{
                ""type"":""GameData.ItemDataScriptObject"",""dataGroup"":""Default"",
                ""patchData"":[{""key"":""1"",""json"":""{\""price\"":30}""},{""key"":""铁剑"",""json"":""{\""UName\"":\""精钢剑\""}""},{""key"":""404"",""json"":""{}""}],
                ""newData"":[""{\""Uid\"":3,\""UName\"":\""解毒丹\""}""]}");

            // Keys match by Uid ("1") or by name ("铁剑"). The unknown "404" is skipped without
            // failing. newData rows are appended, giving 3 rows.
            Assert.Same(items, BaseDataClass.PatchData(patch));
            Assert.Equal(30, items.GetData(1).Price);
            Assert.Equal("精钢剑", items.GetData(2).UName);
            // A rename through a patch also updates the name index.
            Assert.Same(items.GetData(2), items.GetData("精钢剑"));
            Assert.Same(items.GetData(3), items.GetData("解毒丹"));
            Assert.Equal(3, items.ItemData.Length);

            // A patch carries the row's whole JSON: lists are replaced, not appended to.
            items.GetData(1).Patch(@"{""favTags"":[""药""]}");
            Assert.Equal(new[] { "药" }, items.GetData(1).FavTags);

            var row = new ItemData { Uid = 4, UName = "石头" };
            // AddData indexes the row by name; RemoveData takes it out of the Uid lookup too.
            items.AddData(row);
            Assert.Same(row, items.TryGetData("石头"));
            items.RemoveData(row);
            Assert.Null(items.GetData(4));

            patch.type = "GameData.NoSuchTable";
            // An unknown table type gives null.
            Assert.Null(BaseDataClass.PatchData(patch));
        }

        [Fact]
        public void CompactFieldsReadThroughTheSharedConverters()
        {
            Tables.Serve(("ItemData", Tables.Items), ("BuffData", Tables.Buffs),
                ("TeacheData", @"{""TeacheData"":[{""Uid"":1,""UName"":""请教"",""Premise"":[""悟性|20>3"",""bad""]}]}"),
                ("FactionGoodsData", @"{""FactionGoodsData"":[{""Uid"":1,""UName"":""货"",""good"":""铁剑""}]}"));
            var potion = BaseDataClass.GetGameData<ItemDataScriptObject>().GetData(1);

            var bonus = potion.EquipBonus[0];
            Assert.Equal("攻击", bonus.key);
            Assert.Equal(new[] { 10m, 2.5m }, bonus.dValues);
            // The integer view truncates: 2.5 becomes 2.
            Assert.Equal(new[] { 10, 2 }, bonus.values);
            Assert.True(bonus.isValid);
            // Writes back to the same single "key|values" string it was read from.
            Assert.Equal("\"攻击|10|2.5\"", JsonConvert.SerializeObject(bonus, new KeyWithValuesConverter()));

            var restrict = potion.UsageRestrict[0];
            Assert.Equal(CompareType.BiggerOrEqual, restrict.compareType);
            // The fixture requires 体质 of at least 10: 10 passes and 9 fails.
            Assert.True(restrict.Compare(key => key == "体质" ? 10 : 0));
            Assert.False(restrict.Compare(key => 9));
            // Without a value source the comparison fails.
            Assert.False(restrict.Compare());

            var premise = BaseDataClass.GetGameData<TeacheDataScriptObject>().GetData(1).Premise;
            // "悟性|20>3" splits into key, value "20" and keduNum "3". The malformed "bad" entry
            // loads as invalid instead of aborting the table.
            Assert.Equal(("悟性", "20", "3", true, true), (premise[0].key, premise[0].value, premise[0].keduNum, premise[0].isAdd, premise[0].isValid));
            Assert.False(premise[1].isValid);
            Assert.Equal("\"悟性|20>3\"", JsonConvert.SerializeObject(premise[0], new TeaceringDataConverter()));

            Assert.Equal(new Vector3Int(1, 2, 3), JsonConvert.DeserializeObject<Vector3Int>("\"1|2|3\"", new Vector3IntConverter()));
            // An unparsable part reads as 0, and so does a missing one.
            Assert.Equal(new Vector3Int(3, 0, 0), JsonConvert.DeserializeObject<Vector3Int>("\"3|x\"", new Vector3IntConverter()));

            Assert.Equal(new[] { "回血", "中毒" }, potion.ConsumeEffect.AllDatasAsList.Select(b => b.UName));
            Assert.Equal(102, potion.ConsumeEffect.GetDataByIndex(1).Uid);
            // SetRefName replaces the whole ref list with that single name.
            potion.ConsumeEffect.SetRefName("中毒");
            Assert.Equal(new[] { "中毒" }, potion.ConsumeEffect.AllDatasAsList.Select(b => b.UName));
            Assert.Equal(2, BaseDataClass.GetGameData<FactionGoodsDataScriptObject>().GetData(1).Good.GetData().Uid);

            // A list of refs is read element by element.
            var refs = JsonConvert.DeserializeObject<List<DataRef<BuffData, BuffDataScriptObject>>>(@"[""回血"",""中毒""]", new DataRefConverter());
            Assert.Equal(new[] { 101, 102 }, refs.Select(r => r.GetData().Uid));
        }

        [Fact]
        public void DerivedIndexesAreBuiltAfterLoading()
        {
            Tables.Serve(("BuffData", Tables.Buffs),
                ("ItemMapData", @"{""ItemMapData"":[{""Uid"":1,""UName"":""a"",""mapid"":""m1""},{""Uid"":2,""UName"":""b"",""mapid"":""""}]}"),
                ("SchedulData", @"{""SchedulData"":[{""Uid"":1,""UName"":""s"",""timeString"":[""32|48|1001|5|7"",""1|2|3|4"",""x""]}]}"),
                ("IntStrMappingData", @"{""IntStrMappingData"":[{""Uid"":1,""UName"":""level"",""defaultStr"":""none"",""mappings"":[""low|0|9"",""mid|5|20""]}]}"),
                ("KungfuMoveData", @"{""KungfuMoveData"":[{""Uid"":1,""UName"":""k"",""ulkReq"":3,""actionDec"":[5,6],""debuffEffect"":[""中毒""]}]}"));
            var itemMap = BaseDataClass.GetGameData<ItemMapDataScriptObject>();
            var schedul = BaseDataClass.GetGameData<SchedulDataScriptObject>();
            // The derived indexes are built only here, after every table has loaded.
            itemMap.OnPostAllDataGenerated();
            schedul.OnPostAllDataGenerated();

            // Rows with an empty mapid are left out.
            Assert.Equal(new Dictionary<string, int> { ["m1"] = 1 }, itemMap.mapToItemDict);
            var slots = schedul.GetData(1).timeDataList;
            // "x" is dropped, while the four-part "1|2|3|4" is kept with a zero exit position. The
            // fourth and fifth parts give exitPos (5,7,0).
            Assert.Equal(2, slots.Count);
            Assert.Equal((32, 48, 1001, new Vector3Int(5, 7, 0)), (slots[0].beginQuarter, slots[0].endQuarter, slots[0].mapID, slots[0].exitPos));
            Assert.Equal(Vector3Int.zero, slots[1].exitPos);

            // Looked up by name or by Uid string. A value in no range gets defaultStr; an unknown
            // mapping gets "".
            Assert.Equal("low", IntStrMappingData.GetMappingResult("level", 7));
            Assert.Equal("mid", IntStrMappingData.GetMappingResult("1", 15));
            Assert.Equal("none", IntStrMappingData.GetMappingResult("level", 99));
            Assert.Equal("", IntStrMappingData.GetMappingResult("nothing", 1));

            var move = BaseDataClass.GetGameData<KungfuMoveDataScriptObject>().GetData(1);
            // Levels count from ulkReq 3: level 3 takes the first entry, and levels past the end
            // clamp to the last. Below 3 gives 0 or null.
            Assert.Equal(5, move.GetActionDecValue(3));
            Assert.Equal(6, move.GetActionDecValue(9));
            Assert.Equal("中毒", move.GetDebuffData(4).UName);
            Assert.Equal(0, move.GetActionDecValue(2));
            Assert.Null(move.GetDebuffData(2));
        }
    }
}
