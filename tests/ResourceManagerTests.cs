/*
 * Checks ResourceManager's loading rules against assets registered in the Addressables catalog. A
 * mod hook on EditorHelper answers first, then the catalog. A result is cached, so later catalog
 * entries for the same address stay hidden until a release drops it. The tests cover plain,
 * sprite, async, localized, atlas and label loads, overrides, and the release calls with the
 * NoResRelease switch, and end with item icons resolved from table fields. The manager instance
 * and the hook are shared static state, so each test sets the hook itself before loading.
 */
using System.Collections.Generic;
using System.Linq;
using GameData;
using SolriDor.GameFrameworks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

namespace ModShare.Tests
{
    // The caches are static, so each test works on paths of its own.
    public class ResourceManagerTests
    {
        /// <summary>
        /// The shared singleton; inside this class the name Resources means this field, not
        /// UnityEngine.Resources.
        /// </summary>
        static readonly ResourceManager Resources = GTSingleton<ResourceManager>.Instance;

        /// <summary>
        /// Creates a fresh asset named after its address and registers it in the catalog with the
        /// given labels. Registering the same address again makes the catalog serve the newer
        /// object, which lets a test see whether a later load came from the cache or from the
        /// catalog.
        /// </summary>
        static T Asset<T>(string address, params string[] labels) where T : Object, new()
        {
            var asset = new T { name = address };
            Addressables.AddToCatalog(address, asset, labels);
            return asset;
        }

        [Fact]
        public void GetAssetCachesAndPrefersMods()
        {
            EditorHelper.loadAssetFromMod = null;
            var first = Asset<TextAsset>("a/text.asset");
            // The first GetAsset caches the object, so after a second catalog entry for the same
            // address the next call still gets the first one.
            Assert.Same(first, Resources.GetAsset<TextAsset>("a/text.asset"));
            Asset<TextAsset>("a/text.asset");
            Assert.Same(first, Resources.GetAsset<TextAsset>("a/text.asset"));

            var fresh = Asset<TextAsset>("a/uncached.asset");
            // With both flags false the load skips the cache, so after the catalog entry is
            // replaced the following call returns the newer object.
            Assert.Same(fresh, Resources.GetAsset<TextAsset>("a/uncached.asset", false, false));
            var newer = Asset<TextAsset>("a/uncached.asset");
            Assert.Same(newer, Resources.GetAsset<TextAsset>("a/uncached.asset", false, false));

            var modded = new TextAsset();
            EditorHelper.loadAssetFromMod = (type, key) => key == "a/mod.asset" ? modded : null;
            Asset<TextAsset>("a/mod.asset");
            // The hook answers before the catalog even though the catalog has an entry here; once
            // the hook is cleared, the cached mod result is still returned.
            Assert.Same(modded, Resources.GetAsset<TextAsset>("a/mod.asset"));
            EditorHelper.loadAssetFromMod = null;
            Assert.Same(modded, Resources.GetAsset<TextAsset>("a/mod.asset"));

            Asset<Sprite>("a/icon.png");
            // GetAsset gives null for a Sprite even when the catalog holds one, and null for an
            // address with no entry at all.
            Assert.Null(Resources.GetAsset<Sprite>("a/icon.png"));
            Assert.Null(Resources.GetAsset<TextAsset>("a/missing.asset"));

            var replacement = new TextAsset();
            // An override replaces the cached entry for an address already loaded; for an address
            // never loaded and absent from the catalog, GetAsset still returns null.
            Resources.SetAssetOverride("a/text.asset", replacement);
            Assert.Same(replacement, Resources.GetAsset<TextAsset>("a/text.asset"));
            Resources.SetAssetOverride("a/never-loaded.asset", replacement);
            Assert.Null(Resources.GetAsset<TextAsset>("a/never-loaded.asset"));
        }

        [Fact]
        public void SpritesAndAsyncLoadsFollowTheSameOrder()
        {
            var modded = new Sprite();
            // Any key starting with "b/mod" is answered by the hook, so "b/mod.png",
            // "b/mod-async.png" and "b/mod.asset" all yield the same modded sprite object.
            EditorHelper.loadAssetFromMod = (type, key) => key.StartsWith("b/mod") ? modded : null;
            var sprite = Asset<Sprite>("b/icon.png");
            Asset<Sprite>("b/mod.png");
            Assert.Same(sprite, Resources.GetSprite("b/icon.png"));
            Assert.Same(modded, Resources.GetSprite("b/mod.png"));
            Assert.Null(Resources.GetSprite("b/missing.png"));

            // Each async call appends its result, and the final assertion expects them in call
            // order: cached icon, hook result with no catalog entry, catalog sprite, null for a
            // missing sprite, text asset, hook result for a non-sprite load, null, and last the
            // first async sprite again, because the async load cached it before the catalog entry
            // was replaced.
            var got = new List<Object>();
            Resources.GetSpriteAsync("b/icon.png", got.Add);
            Resources.GetSpriteAsync("b/mod-async.png", got.Add);
            var async = Asset<Sprite>("b/async.png");
            Resources.GetSpriteAsync("b/async.png", got.Add);
            Resources.GetSpriteAsync("b/missing-async.png", got.Add);
            var text = Asset<TextAsset>("b/text.asset");
            Resources.GetAssetAsync("b/text.asset", got.Add);
            Resources.GetAssetAsync("b/mod.asset", got.Add);
            Resources.GetAssetAsync("b/missing.asset", got.Add);
            EditorHelper.loadAssetFromMod = null;
            Asset<Sprite>("b/async.png");
            Resources.GetSpriteAsync("b/async.png", got.Add);
            Assert.Equal(new Object[] { sprite, modded, async, null, text, modded, null, async }, got);
        }

        [Fact]
        public void LocalizedSpritesPickTheLanguageVariant()
        {
            EditorHelper.loadAssetFromMod = null;
            var plain = Asset<Sprite>("c/btn.png");
            var traditional = Asset<Sprite>("c/btn_tc.png");
            // A ChineseTraditional request loads the "_tc" variant of the address; English with no
            // "_en" variant falls back to the plain sprite.
            Assert.Same(traditional, Resources.GetLocSprite("c/btn.png", SystemLanguage.ChineseTraditional));
            Assert.Same(plain, Resources.GetLocSprite("c/btn.png", SystemLanguage.English));
            var english = Asset<Sprite>("c/btn_en.png");
            // The answer depends on earlier requests as well as on the catalog. Right after the
            // "_en" variant appears, English still gets the plain sprite, and only after a
            // ChineseSimplified request does English get the variant.
            Assert.Same(plain, Resources.GetLocSprite("c/btn.png", SystemLanguage.English));
            Assert.Same(plain, Resources.GetLocSprite("c/btn.png", SystemLanguage.ChineseSimplified));
            Assert.Same(english, Resources.GetLocSprite("c/btn.png", SystemLanguage.English));

            // Releasing a localized sprite gives back its one load, under the name it was loaded by.
            var icon = Asset<Sprite>("c/icon.png");
            // A separate catalog load of the same address keeps a holder on the sprite after
            // ReleaseSprite gives back the manager's load, and Unity's Object truth test then
            // shows it was not destroyed.
            Addressables.LoadAssetAsync<Sprite>("c/icon.png");
            Resources.GetLocSprite("c/icon.png", SystemLanguage.ChineseSimplified);
            Resources.ReleaseSprite("c/icon.png");
            Assert.True(icon);
            var iconTc = Asset<Sprite>("c/icon_tc.png");
            // bAutoRelease queues the "_tc" load for ReleaseAllObjectsBeforeGC, which releases it;
            // with no other load holding it, that sprite is destroyed.
            Resources.GetLocSprite("c/icon.png", SystemLanguage.ChineseTraditional, bAutoRelease: true);
            ResourceManager.ReleaseAllObjectsBeforeGC();
            Assert.False(iconTc);
            Resources.GetLocSprite("c/icon.png", SystemLanguage.ChineseTraditional);
            // After ReleaseAllSprites a further localized request still yields a live sprite.
            Resources.ReleaseAllSprites();
            Assert.True(Resources.GetLocSprite("c/icon.png", SystemLanguage.ChineseTraditional));
        }

        [Fact]
        public void AtlasesAndLabelsLoadTogether()
        {
            Sprite Named(string name) => new Sprite { name = name };
            var atlas = new List<Sprite> { Named("walk_2"), Named("walk_10"), Named("run_1") };
            // The catalog entry for the atlas is the whole sprite list.
            Addressables.AddToCatalog("d/atlas", atlas);

            // Without a filter every sprite is returned keyed by name; with "walk" only walk_2 and
            // walk_10 remain, in atlas order.
            Assert.Equal(3, Resources.PreAtlasLoad(new Dictionary<string, Sprite>(), "d/atlas").Count);
            Assert.Equal(new[] { "walk_2", "walk_10" }, Resources.PreAtlasLoad(new Dictionary<string, Sprite>(), "d/atlas", "walk").Keys);
            Assert.Equal(3, Resources.PreAtlasLoadAsync(new Dictionary<string, Sprite>(), "d/atlas").Count);
            // The animation list is expected as walk_10 then walk_2, which is not the atlas order.
            Assert.Equal(new[] { "walk_10", "walk_2" }, Resources.LoadAniListFromAtlas("d/atlas", "walk").Select(s => s.name));

            var sword = Asset<TextAsset>("d/sword", "d-weapon", "d-iron");
            var spear = Asset<TextAsset>("d/spear", "d-weapon");
            var pot = Asset<TextAsset>("d/pot", "d-iron");
            // Union merges both labels. Sword carries both yet appears once, and the values follow
            // the order sword, spear, pot.
            var union = Resources.GetAllDataByLabel(new Dictionary<string, TextAsset>(), new List<string> { "d-weapon", "d-iron" }, Addressables.MergeMode.Union);
            Assert.Equal(new[] { sword, spear, pot }, union.Values);

            var each = new List<TextAsset>();
            IList<TextAsset> all = null;
            // The per-asset callback and the completion handle both see only sword, the one asset
            // carrying both labels.
            Resources.GetAssetsAsync<TextAsset>(new List<string> { "d-weapon", "d-iron" }, each.Add, handle => all = handle.Result);
            Assert.Equal(new[] { sword }, each);
            Assert.Equal(new[] { sword }, all);
        }

        [Fact]
        public void ReleaseDropsCachedAssets()
        {
            EditorHelper.loadAssetFromMod = null;
            var prefab = Asset<GameObject>("e/hero.prefab");
            var table = Asset<TextAsset>("e/table.asset");
            var sprite = Asset<Sprite>("e/icon.png");
            // These loads cache the first objects; the catalog entries registered next are seen
            // only once a release drops the cache.
            Resources.GetAsset<GameObject>("e/hero.prefab");
            Resources.GetAsset<TextAsset>("e/table.asset");
            Resources.GetSprite("e/icon.png");
            var newPrefab = Asset<GameObject>("e/hero.prefab");
            var newTable = Asset<TextAsset>("e/table.asset");
            var newSprite = Asset<Sprite>("e/icon.png");

            // With NoResRelease set, ReleaseAsset and ReleaseSprite leave the cached prefab and
            // sprite in place.
            ResourceManager.NoResRelease = true;
            Resources.ReleaseAsset("e/hero.prefab");
            Resources.ReleaseSprite("e/icon.png");
            Assert.Same(prefab, Resources.GetAsset<GameObject>("e/hero.prefab"));
            Assert.Same(sprite, Resources.GetSprite("e/icon.png"));
            // ReleaseAllAssets with the flag set still drops the cached table but keeps the
            // prefab, and leaves the flag as it was.
            Resources.ReleaseAllAssets();
            Assert.True(ResourceManager.NoResRelease);
            Assert.Same(newTable, Resources.GetAsset<TextAsset>("e/table.asset"));
            Assert.Same(prefab, Resources.GetAsset<GameObject>("e/hero.prefab"));
            ResourceManager.NoResRelease = false;

            // With the flag cleared, both releases drop their entries, so the newer catalog
            // objects come back.
            Resources.ReleaseAsset("e/hero.prefab");
            Resources.ReleaseAllSprites();
            Assert.Same(newPrefab, Resources.GetAsset<GameObject>("e/hero.prefab"));
            Assert.Same(newSprite, Resources.GetSprite("e/icon.png"));

            var latest = Asset<Sprite>("e/icon.png");
            var latestTable = Asset<TextAsset>("e/table.asset");
            // Registered releases wait for ReleaseAllObjectsBeforeGC; after it runs, both
            // addresses load the latest catalog entries.
            ResourceManager.RegisterSpriteRelease("e/icon.png");
            ResourceManager.RegisterAssetRelease("e/table.asset");
            ResourceManager.ReleaseAllObjectsBeforeGC();
            Assert.Same(latest, Resources.GetSprite("e/icon.png"));
            Assert.Same(latestTable, Resources.GetAsset<TextAsset>("e/table.asset"));
        }

        [Fact]
        public void TablesAndItemIconsComeThroughTheCatalog()
        {
            // No tables are served, so every loader request returns null; clearing the hook next
            // sends table loads to the catalog.
            Tables.Serve();
            EditorHelper.loadGameDataFromDisk = null;
            EditorHelper.loadAssetFromMod = null;
            var items = ScriptableObject.CreateInstance<ItemDataScriptObject>();
            items.ParseJson(@"{""ItemData"":[{""Uid"":1,""UName"":""剑"",""icon"":""sword"",""rarity"":2},{""Uid"":2,""UName"":""石"",""icon"":""stone"",""rarity"":5}]}");
            // The table is registered at the catalog address for group "F", the group the patch
            // names.
            Addressables.AddToCatalog("Assets/__WuLin/GDData/GeneratedData/data/F/ItemData.asset", items);

            var patch = ScriptableObject.CreateInstance<BaseDataClassPatch>();
            patch.type = "GameData.ItemDataScriptObject";
            patch.dataGroup = "F";
            // The patch entry is matched by UName, so it reaches Uid 1 and sets its price to 5;
            // PatchData returns the table instance from the catalog.
            patch.patchData.Add(new BaseDataClassPatch.SingleDataPatcher { key = "剑", json = @"{""price"":5}" });
            Assert.Same(items, BaseDataClass.PatchData(patch));
            Assert.Equal(5, items.GetData(1).Price);

            // Icon paths are built from item fields. Item 1, with icon "sword" and rarity 2, gets
            // "UI/Icons/Item/sword.png" and "UI/Rarity/Item_2.png"; its small icon falls back to
            // the ItemSml default, since no "sword" entry exists there. Item 2, whose "stone" icon
            // and rarity 5 are absent, gets the Item default and "Item_0".
            var icon = Asset<Sprite>("UI/Icons/Item/sword.png");
            var small = Asset<Sprite>("UI/Icons/ItemSml/Default.png");
            var rarity = Asset<Sprite>("UI/Rarity/Item_2.png");
            var rarity0 = Asset<Sprite>("UI/Rarity/Item_0.png");
            var defaultIcon = Asset<Sprite>("UI/Icons/Item/Default.png");
            Assert.Equal((icon, small, rarity), (items.GetData(1).GetIcon(), items.GetData(1).GetSmallIcon(), items.GetData(1).GetIconRarity()));
            Assert.Equal((defaultIcon, rarity0), (items.GetData(2).GetIcon(), items.GetData(2).GetIconRarity()));
        }
    }
}
