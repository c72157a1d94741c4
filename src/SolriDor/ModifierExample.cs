/*
 * Declares concrete ModifierAction subclasses that only hold settings. Each one returns a fixed
 * label from GetName and exposes inspector fields for its work: extra loot counts, buff parameter
 * edits, applying a fixed or weighted random buff to a target, permanent property changes, or coin
 * changes. The editor dropdown finds these classes by reflection and creates them through their
 * implicit public parameterless constructors, so adding a constructor with parameters would drop a
 * class from that list. The code that carries out these actions does not live in these classes.
 */
using System.Collections.Generic;
using GameData;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;
namespace SolriDor
{
    /// <summary>
    /// 对杀死对手后掉落的物品进行修正
    /// </summary>
    public class GiveExtraLootToInventory : ModifierAction
    {
        public override string GetName()
        {
            return "泛用_对杀死角色的战利品进行修正";
        }
        [LabelText("显示的信息提示key")]
        public string modifierInfo = "DMod_FuWuShuangZhi";
        /// <summary>
        /// Lower and upper bounds on the extra item count; both default to 1, which gives exactly
        /// one extra item.
        /// </summary>
        [LabelText("最少获得额外物品数量")]
        public int lootMin = 1;
        [LabelText("最多获得额外物品数量")]
        public int lootMax = 1;
    }
    /// <summary>
    /// 对buff本体自身的属性进行修正，可多次修正
    /// </summary>
    public class DynamicModifierModifyBuffAction : ModifierAction
    {
        public override string GetName()
        {
            return "泛用_对buff本地的属性进行修正";
        }
        /// <summary>
        /// One edit to a single buff parameter: paraIndex selects the parameter, evalFunc picks
        /// replace, add or multiply, eval gives the operand, and min and max bound the value.
        /// </summary>
        public class BuffModifier
        {
            public enum EvalFunc
            {
                [LabelText("覆盖")]
                Replace,
                [LabelText("相加")]
                Add,
                [LabelText("相乘")]
                Multiply,
            }
            [LabelText("参数索引(0开始)")]
            public int paraIndex = 0;
            [LabelText("最小值")]
            public decimal min = -99999;
            [LabelText("最大值")]
            public decimal max = 99999;
            [LabelText("计算方式")]
            public EvalFunc evalFunc = EvalFunc.Replace;
            [LabelText("算式")]
            public DynamicModifierSimpleEval eval = new DynamicModifierSimpleEval();
        }
        /// <summary>
        /// Starts with one BuffModifier so a newly added action already has an edit to fill in.
        /// </summary>
        public BuffModifier[] modifiers = new[] { new BuffModifier() };
    }
    /// <summary>
    /// 进行buff添加，可指定目标
    /// </summary>
    public class ApplyBuffToCharacterAction : ModifierAction
    {
        public override string GetName()
        {
            return "泛用_对指定角色施加buff";
        }
        /// <summary>
        /// Chooses the character that receives the buff.
        /// </summary>
        [LabelText("buff目标")]
        public DynamicModifierCharacter buffTarget = new DynamicModifierCharacter();
        [LabelText("使用随机buff")]
        public bool useRandomBuff = false;
        /// <summary>
        /// ShowIf here and HideIf on buffName show exactly one of the weighted random list or the
        /// fixed buff name, depending on useRandomBuff.
        /// </summary>
        [ShowIf("useRandomBuff")]
        [LabelText("随机buff")]
        public RandomBuffWithWeight[] buffWithWeights = new RandomBuffWithWeight[0];
        [InfoBox("可以使用 OwnerTempVal_XXXX 的方式配置buffbuff名，这将会转译成角色战场临时变量XXXX对应的buff id",InfoMessageType.Info)]
        [HideIf("useRandomBuff")]
        [LabelText("buff名称")]
        public string buffName;
        [LabelText("尝试在战斗受击检查后再挂buff上去")]
        public bool addBuffAfterAction = false;
        [LabelText("buff成功显示提示")]
        public string showLogIfBuffOn;
    }
    /// <summary>
    /// 对角色的属性进行永久变更，千万注意属性触发死循环
    /// </summary>
    public class ModifyPropToCharacterAction : ModifierAction
    {
        public override string GetName()
        {
            return "泛用_对指定角色永久属性变动";
        }
        [LabelText("修改目标")]
        public DynamicModifierCharacter modifyTarget = new DynamicModifierCharacter();
        /// <summary>
        /// Maps each key to its own expression, so one action can change several properties.
        /// </summary>
        [LabelText("修改内容")]
        public Dictionary<string, DynamicModifierSimpleEval> modifyContents = new Dictionary<string, DynamicModifierSimpleEval>();
        //单独的提示框
        [LabelText("使用标准系统日志显示")]
        public bool showLog = true;
        /// <summary>
        /// The field for a log text carrying the buff name appears only when the standard log is
        /// turned off.
        /// </summary>
        [ShowIf("@!showLog")]
        [LabelText("使用带buff名的触发日志进行提示")]
        public string showLogWithBuffName="";
    }
    
    /// <summary>
    /// 对角色的金钱进行增减
    /// </summary>
    public class CoinChangeAction : ModifierAction
    {
        public override string GetName()
        {
            return "对目标的持有金钱进行改变";
        }
        [LabelText("修改目标")]
        public DynamicModifierCharacter modifyTarget = new DynamicModifierCharacter();
        [LabelText("改变钱数")]
        public DynamicModifierSimpleEval currencyChange = new DynamicModifierSimpleEval();
        //单独的提示框
        [LabelText("使用标准系统日志显示")]
        public bool showLog = true;
        [ShowIf("@!showLog")]
        [LabelText("使用带buff名的触发日志进行提示")]
        public string showLogWithBuffName="";
    }
}
