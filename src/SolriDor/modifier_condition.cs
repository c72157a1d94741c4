/*
 * Declares ModifierCondition subclasses that hold inspector-editable check parameters and return a
 * display name from GetName. As with the action types, ShowIf/HideIf switch between alternative
 * fields. Only CheckDamageCondition carries logic: checkDict pairs each check kind with an
 * expected outcome, and ConditionCheck evaluates one such pair against a caller-supplied
 * string-to-decimal dictionary.
 */
using GamePlugins.InspectorEnhance;
using System.Collections.Generic;
using UnityEngine;

namespace SolriDor
{
    /// <summary>
    /// useCharacterPropAsRate picks the chance source: when false, the fixed percentage rate is
    /// shown, and when true, the property name keyAsRate is shown instead.
    /// </summary>
    public class RandomActiveModifier : ModifierCondition
    {
        public override string GetName()
        {
            return "泛用_一定几率触发";
        }

        [LabelText("使用持有者属性作为随机源")]
        public bool useCharacterPropAsRate = false;

        /// <summary>
        /// rate is a percentage limited to 0–100 in the inspector, defaulting to 50.
        /// </summary>
        [LabelText("触发几率%")]
        [Range(0, 100)]
        [HideIf("useCharacterPropAsRate", true)]
        public float rate = 50f;

        [LabelText("触发属性(0-1)")]
        [ShowIf("useCharacterPropAsRate", true)]
        public string keyAsRate = "";
    }

    /// <summary>
    /// Bounds default to 0 and 1; both labels mark them as inclusive.
    /// </summary>
    public class SimpleEvalValueMatchedCondition : ModifierCondition
    {
        public override string GetName()
        {
            return "泛用_算式最终值落在指定区间内";
        }

        [LabelText("算式")]
        public DynamicModifierSimpleEval eval = new();

        [LabelText("最小值（含）")]
        public decimal minValue = 0;

        [LabelText("最大值（含）")]
        public decimal maxValue = 1;
    }

    public class BattleActorCheckLabelCondition : ModifierCondition
    {
        public override string GetName()
        {
            return "泛用_检查指定行为的标签组";
        }

        /// <summary>
        /// Each string array in the list is one group, and the default list holds one group with a
        /// single empty entry rather than being empty.
        /// </summary>
        [LabelText("标签组，英文逗号分割，满足任意组即通过")]
        public List<string[]> checkGroups = new() { new[] { "" } };


    }

    public class CurrentActionUsingSpecifiedKungfu : ModifierCondition
    {
        public override string GetName()
        {
            return "战斗_指定攻击者技能";
        }

        /// <summary>
        /// Apart from All = 0, the values are distinct powers of two (1, 2, 4), so they can be
        /// combined bitwise, although no Flags attribute is declared.
        /// </summary>
        public enum KungfuType
        {
            [LabelText("任意")]
            All = 0,

            [LabelText("普通外功")]
            Outer = 1,

            [LabelText("绝招")]
            Unique = 1 << 1,

            [LabelText("基本攻击")]
            Basic = 1 << 2,
        }

        [LabelText("指定武功的类型")]
        public KungfuType kungfuType = KungfuType.All;

        /// <summary>
        /// Both the include and exclude lists start empty.
        /// </summary>
        [LabelText("指定Id或名称，满足其一，不填无限制")]
        public List<string> idOrName = new();

        [LabelText("排除Id或名称，如果包含在内则检查不过，不填无限制")]
        public List<string> excludeIdOrName = new();
    }

    /// <summary>
    /// Carries no parameters; only its display name distinguishes it.
    /// </summary>
    public class CurrentCharaterIsBattleActorInAction : ModifierCondition
    {
        public override string GetName()
        {
            return "战斗_是当前行动的战斗角色";
        }
    }

    /// <summary>
    /// 检查战场临时属性
    /// </summary>
    public class BattleActorCheckTempPropCondition : ModifierCondition
    {
        public override string GetName()
        {
            return "战斗_检查战斗角色的临时属性";
        }

        [LabelText("指定目标")]
        public DynamicModifierCharacter target = new();

        /// <summary>
        /// tempPropName has a non-empty default; minValue is left at the decimal default of 0 and
        /// maxValue defaults to 1.
        /// </summary>
        [LabelText("临时属性名")]
        public string tempPropName = "行动次数";

        [LabelText("最小值（含）")]
        public decimal minValue;

        [LabelText("最大值（含）")]
        public decimal maxValue = 1;
    }

    public class CheckDamageCondition : ModifierCondition
    {
        public override string GetName()
        {
            return "战斗_攻防过程参数检查";
        }

        /// <summary>
        /// Each member corresponds to a string key that ConditionCheck looks up, and that key is
        /// identical to the member's LabelText.
        /// </summary>
        public enum ConditionToCheck
        {
            [LabelText("招式")]
            ZhaoShi,

            [LabelText("加力")]
            JiaLi,

            [LabelText("护体")]
            HuTi,

            [LabelText("命中")]
            MingZhong,

            [LabelText("秒杀")]
            MiaoSha,

            [LabelText("暴击")]
            BaoJi,

            [LabelText("格挡")]
            GeDang,

            [LabelText("闪避")]
            ShanBi,

            [LabelText("免伤")]
            MianShang,

            [LabelText("击杀")]
            JiSha,

            [LabelText("侧击")]
            CeJi,

            [LabelText("侧击位置")]
            CeJiWei,

            [LabelText("背击")]
            BeiJi,

            [LabelText("背击位置")]
            BeiJiWei,

            [LabelText("连击")]
            LianJi,

            [LabelText("反击")]
            FanJi

        }

        public enum ConditionResult
        {
            [LabelText("没有发生")]
            NotHappened,

            [LabelText("发生了")]
            Happened,

        }

        /// <summary>
        /// Because it is a dictionary, each check kind can appear at most once with a single
        /// expected result.
        /// </summary>
        [LabelText("检查内容")]
        public Dictionary<ConditionToCheck, ConditionResult> checkDict = new();

        /// <summary>
        /// Returns whether one expected outcome holds in dict. A null dict yields false even when
        /// NotHappened is expected.
        /// </summary>
        public bool ConditionCheck(Dictionary<string, decimal> dict, KeyValuePair<ConditionToCheck, ConditionResult> checker)
        {
            if (dict == null) return false;
            var key = "";
            // Translates the enum member to its dictionary key; a member added to ConditionToCheck
            // needs a case here as well.
            switch (checker.Key)
            {
                case ConditionToCheck.ZhaoShi: key = "招式"; break;
                case ConditionToCheck.JiaLi: key = "加力"; break;
                case ConditionToCheck.HuTi: key = "护体"; break;
                case ConditionToCheck.MingZhong: key = "命中"; break;
                case ConditionToCheck.MiaoSha: key = "秒杀"; break;
                case ConditionToCheck.BaoJi: key = "暴击"; break;
                case ConditionToCheck.GeDang: key = "格挡"; break;
                case ConditionToCheck.ShanBi: key = "闪避"; break;
                case ConditionToCheck.MianShang: key = "免伤"; break;
                case ConditionToCheck.JiSha: key = "击杀"; break;
                case ConditionToCheck.CeJi: key = "侧击"; break;
                case ConditionToCheck.CeJiWei: key = "侧击位置"; break;
                case ConditionToCheck.BeiJi: key = "背击"; break;
                case ConditionToCheck.BeiJiWei: key = "背击位置"; break;
                case ConditionToCheck.LianJi: key = "连击"; break;
                case ConditionToCheck.FanJi: key = "反击"; break;
            }
            // A missing key and a value of 0 both count as not happened. For example, with checker
            // (BaoJi, Happened), dict {"暴击": 0} gives false and {"暴击": 2} gives true, while
            // (BaoJi, NotHappened) on a dict lacking "暴击" gives true.
            if (!dict.ContainsKey(key) || dict[key] == 0) return checker.Value == ConditionResult.NotHappened;
            return checker.Value == ConditionResult.Happened;
        }
    }
}
