using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameData;
using GamePlugins.InspectorEnhance;
using SolriDor;
using UnityEngine;
using Xunit;

namespace ModShare.Tests
{
    /// <summary>
    /// Drives the inspector-facing members of designer assets through reflection, and the static
    /// helpers they share, pinning what each shows or returns.
    /// </summary>
    public class DesignerAssetTests
    {
        // What the inspector calls by name: the dropdown getters, list drawers and change handlers.
        static object Call(object target, string method, params object[] args)
        {
            // Public and non-public instance methods are both searched. A misspelt name makes
            // GetMethod return null and the Invoke throw, and an overloaded name throws
            // AmbiguousMatchException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        [Fact]
        public void DynamicModifierListsEveryConditionAndAction()
        {
            var modifier = ScriptableObject.CreateInstance<DynamicModifier>();
            // The dropdown items carry instances, so the checks below compare their runtime types,
            // not the labels.
            var conditions = ((IEnumerable)Call(modifier, "AllConditions")).Cast<ValueDropdownItem>().ToList();
            var actions = ((IEnumerable)Call(modifier, "AllActions")).Cast<ValueDropdownItem>().ToList();

            var conditionTypes = typeof(ModifierCondition).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ModifierCondition)));
            // Sorting both sides by name ignores dropdown order but still requires every
            // ModifierCondition subclass in the assembly to appear exactly once.
            Assert.Equal(conditionTypes.OrderBy(t => t.Name), conditions.Select(i => i.Value.GetType()).OrderBy(t => t.Name));
            // Actions are checked by count only.
            Assert.Equal(typeof(ModifierAction).Assembly.GetTypes().Count(t => t.IsSubclassOf(typeof(ModifierAction))), actions.Count);
            // An item's text is a bracketed label followed by the full type name.
            Assert.Contains(conditions, i => i.Text == "【泛用_一定几率触发】 SolriDor.RandomActiveModifier" && i.Value is RandomActiveModifier);
            // Same instance on both calls: the subtype list is computed once and then cached.
            Assert.Same(DynamicModifier.GetAllSubTypesInScripts(typeof(ModifierAction)), DynamicModifier.GetAllSubTypesInScripts(typeof(ModifierAction)));

            var drawn = new List<string>();
            // A pushed colour is recorded as red when its green channel is zero, so the log shows
            // which colour each element drew with.
            EditorHelper.pushColor = color => drawn.Add(color.g == 0 ? "red" : "white");
            EditorHelper.beginBox = (label, center, options) => drawn.Add(label);
            EditorHelper.endBox = () => drawn.Add("end");
            modifier.conditions.Add(null);
            modifier.actions.Add(new RandomItemAction());
            Call(modifier, "BeginDrawConditionElement", 0);
            Call(modifier, "EndDrawListElement", 0);
            Call(modifier, "BeginDrawActionElement", 0);
            // A null condition draws red in a box labelled with the empty-event text. Ending an
            // element restores white and then closes the box. An action's box is labelled with its
            // GetName().
            Assert.Equal(new[] { "red", "空的事件", "white", "end", new RandomItemAction().GetName() }, drawn);

            DynamicModifier.SetTempBool("b", true);
            DynamicModifier.SetTempDecimal("d", 2.5m);
            DynamicModifier.SetTempObject("o", "text");
            // A null value counts as absent for HasTempObject.
            DynamicModifier.SetTempObject("null", null);
            Assert.True(DynamicModifier.HasTempBool("b") && DynamicModifier.GetTempBool("b"));
            Assert.False(DynamicModifier.HasTempBool("nothing"));
            Assert.Equal(2.5m, DynamicModifier.GetTempDecimal("d"));
            Assert.True(DynamicModifier.HasTempDecimal("d"));
            Assert.Equal("text", DynamicModifier.GetTempObject<string>("o"));
            Assert.False(DynamicModifier.HasTempObject("null"));
            Assert.Null(DynamicModifier.GetTempObject("nothing"));
            // A missing key read as a value type gives default(int), 0, rather than throwing.
            Assert.Equal(0, DynamicModifier.GetTempObject<int>("nothing"));

            // BuffCheckCode follows frameCount: going from frame 10 to 11 raises it by exactly
            // one.
            Time.frameCount = 10;
            var code = DynamicModifier.BuffCheckCode;
            Time.frameCount = 11;
            Assert.Equal(code + 1, DynamicModifier.BuffCheckCode);

            var checkedEval = new List<DynamicModifierSimpleEval>();
            Checked = checkedEval;
            // LegalCheck is private and static, so without these binding flags GetMethod returns
            // null.
            DynamicModifierSimpleEval.SetExtenalLegalCheck(typeof(DesignerAssetTests).GetMethod(nameof(LegalCheck), BindingFlags.Static | BindingFlags.NonPublic));
            var eval = new DynamicModifierSimpleEval { evalStr = "1+1" };
            // The button passes the eval itself, once, to the registered method.
            eval.Button_LegalCheck();
            Assert.Same(eval, checkedEval.Single());
        }

        /// <summary>
        /// Static because the registered check is a static method with no instance to reach.
        /// </summary>
        static List<DynamicModifierSimpleEval> Checked;
        static void LegalCheck(DynamicModifierSimpleEval eval) => Checked.Add(eval);

        [Fact]
        public void FactionAssetsReadTheirSettings()
        {
            Tables.Serve(("FactionData", @"{""FactionData"":[{""Uid"":1,""UName"":""少林""},{""Uid"":2,""UName"":""武当""}]}"));
            // The dropdown lists are static and shared by every asset instance, so they start
            // empty here.
            FactionPlanData.factionDropDownList.Clear();
            FactionNpcFunctionData.factionDropDownList.Clear();
            Application.isEditor = true;
            var plan = ScriptableObject.CreateInstance<FactionPlanData>();
            var function = ScriptableObject.CreateInstance<FactionNpcFunctionData>();
            Application.isEditor = false;
            // Created outside the editor, this instance leaves both lists at the two served
            // factions.
            ScriptableObject.CreateInstance<FactionPlanData>();
            Assert.Equal(new[] { "少林", "武当" }, FactionPlanData.factionDropDownList.Select(i => i.Text));
            // Here the dropdown value is the faction name itself.
            Assert.Equal(new object[] { "少林", "武当" }, FactionNpcFunctionData.factionDropDownList.Select(i => i.Value));

            var allocate = new FactionPlanData.FactionAllocate { factionName = "少林" };
            plan.listFactionAllocate.Add(allocate);
            Call(allocate, "OnFactionChanged");
            // Choosing a faction fills six pots, levels 1 to 6.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, allocate.listSearchItemPot.Select(p => p.postLevel));
            var pot = allocate.listSearchItemPot[0];
            // The string is read as x,y pairs: "3,10,5,20" gives (3,10) and (5,20).
            pot.potString = "3,10,5,20";
            Call(pot, "OnPotStringChanged");
            Assert.Equal(new[] { new Vector2Int(3, 10), new Vector2Int(5, 20) }, pot.potList);
            // A dangling comma empties the whole list; no partial pairs are kept.
            pot.potString = "3,10,";
            Call(pot, "OnPotStringChanged");
            Assert.Empty(pot.potList);
            Assert.Same(allocate, plan.GetFactionAllocate("少林"));
            Assert.Null(plan.GetFactionAllocate("武当"));

            var wudang = new FactionNpcFunctionData.FactionAllocate { factionName = "武当", listTrialWinExp = new List<int> { 10, 20 } };
            function.listFactionAllocate.Add(wudang);
            // OnEnable rebuilds dicData keyed by faction name.
            Call(function, "OnEnable");
            Assert.Same(wudang, function.dicData["武当"]);
            // Two entries left at the default name do not stop the rebuild.
            function.listFactionAllocate.Insert(0, new FactionNpcFunctionData.FactionAllocate());
            function.listFactionAllocate.Insert(0, new FactionNpcFunctionData.FactionAllocate());
            Call(function, "OnEnable");
            Assert.Same(wudang, function.dicData["武当"]);
            // Exp is looked up by index: index 1 of [10, 20] is 20, past the end is 0, and an
            // empty list gives 0.
            Assert.Equal((20, 0, 0), (wudang.GetTrialWinExp(1), wudang.GetTrialWinExp(2), wudang.GetTrialInWinBattleExp(0)));
        }

        [Fact]
        public void KongfuAreaMirrorsResetsAndSaves()
        {
            var area = ScriptableObject.CreateInstance<KongfuAreaData>();
            area.data.data = new bool[2, 3];
            area.data.delay = new int[2, 3];
            area.data.data[0, 2] = true;
            area.data.delay[1, 0] = 7;
            area.data.preEffectPos = new Vector2Int(1, 4);
            // Both grids are transposed, 2x3 to 3x2, so [0,2] moves to [2,0]; preEffectPos swaps
            // its coordinates, (1,4) to (4,1).
            area.SwitchXY();
            Assert.Equal((3, 2), (area.data.data.GetLength(0), area.data.data.GetLength(1)));
            Assert.True(area.data.data[2, 0]);
            Assert.Equal(7, area.data.delay[0, 1]);
            Assert.Equal(new Vector2Int(4, 1), area.data.preEffectPos);

            // Reset discards the grid for a fresh 21-wide one with every cell false.
            area.Reset();
            Assert.Equal(21, area.data.data.GetLength(0));
            Assert.False(area.data.data[2, 0]);

            var saved = new List<string>();
            EditorHelper.setDirty = obj => saved.Add("dirty " + (obj == area));
            EditorHelper.saveAssets = () => saved.Add("save");
            // The asset is marked dirty before the save, in that order.
            area.Save();
            Assert.Equal(new[] { "dirty True", "save" }, saved);
        }

        [Fact]
        public void SharedHelpersWork()
        {
            var attack = new KeyWithValues("攻击|10|2.5");
            Assert.True(attack.isValid);
            // A key with no values is invalid.
            Assert.False(new KeyWithValues("攻击").isValid);
            // Merging with the same key and value count adds element-wise: 10+1=11, 2.5+1.5=4.
            Assert.True(attack.Merge(new KeyWithValues("攻击|1|1.5")));
            Assert.Equal(new[] { 11m, 4m }, attack.dValues);
            Assert.Equal(new[] { 11, 4 }, attack.values);
            Assert.False(attack.Merge(new KeyWithValues("防御|1|1")));
            // A different value count refuses the merge, as does a different key.
            Assert.False(attack.Merge(new KeyWithValues("攻击|1")));
            attack.Neg();
            Assert.Equal(new[] { -11, -4 }, attack.values);
            // -11 * -0.5 = 5.5 and -4 * -0.5 = 2.
            attack.Multiply(-0.5m);
            Assert.Equal(new[] { 5.5m, 2m }, attack.dValues);
            var half = new KeyWithValues("攻击|2.5");
            half.Multiply(2);
            Assert.Equal(5, half.values[0]);
            // The copy owns its lists; adding to it leaves the source at two values.
            var copy = new KeyWithValues(attack);
            copy.values.Add(1);
            Assert.Equal(2, attack.values.Count);
            var other = new KeyWithValues("防御|1");
            // Copy takes the values but keeps the receiver's key.
            other.Copy(attack);
            Assert.Equal("防御", other.key);
            Assert.Equal(new[] { 5.5m, 2m }, other.dValues);

            Assert.Contains(CharacterPropStr.ability_Gathering_Fish, CharacterPropStr.GetAllAbilityStrs());
            Assert.Contains(CharacterPropStr.ability_Craft_Prop, CharacterPropStr.GetAllAbilityStrs());
            Assert.Equal(5, CharacterPropStr.GetAllZzProps().Count);
            Assert.True("仁德".IsPropMoral());
            Assert.False("体质".IsPropMoral());
            int value = -1;
            Assert.False(new int[0].TryGetValueAtIndex(0, ref value));
            // An index past the end clamps to the last element: 5 gives 3. An empty array or a
            // negative index returns false and leaves value as it was.
            Assert.True(new[] { 1, 2, 3 }.TryGetValueAtIndex(5, ref value));
            Assert.Equal(3, value);
            Assert.False(new[] { 1, 2, 3 }.TryGetValueAtIndex(-1, ref value));
            Assert.Equal(3, value);

            var paths = ScriptableObject.CreateInstance<MapNpcPathData>();
            paths.data[7] = new List<MapNpcPath>();
            Assert.Same(paths.data[7], paths.GetData(7));
            // An id with no entry gives null.
            Assert.Null(paths.GetData(8));
        }
    }
}
