/*
 * Declares inspector-editable configuration types, each deriving from ModifierAction, that hold
 * the parameters for one kind of modifier effect and return a display name from GetName. None of
 * the classes contains execution logic; they are plain public fields with inline defaults.
 * InspectorEnhance attributes label the fields, and ShowIf/HideIf tie a field's visibility to a
 * sibling bool, enum or null check, so that of each pair of alternative inputs only the relevant
 * one is shown. Most reference-typed fields start as new empty objects, lists or arrays rather
 * than null.
 */
using GamePlugins.InspectorEnhance;
using System.Collections.Generic;
using UnityEngine;

namespace SolriDor
{
    /// <summary>
    /// Two input modes are chosen by useRule: when it is set, the rarity bounds and favTags are
    /// shown, and when it is cleared, only idOrNames is shown. modifyTarget and itemCount are used
    /// in both modes.
    /// </summary>
    public class RandomItemAction : ModifierAction
    {
        [LabelText("最小品质")]
        [ShowIf("useRule", true)]
        public int rarityMin = 0;

        [LabelText("最大品质")]
        [ShowIf("useRule", true)]
        public int rarityMax = 0;

        public override string GetName()
        {
            return "增加持有物";
        }

        [LabelText("目标对象")]
        public DynamicModifierCharacter modifyTarget = new();

        [LabelText("获得数量")]
        public DynamicModifierSimpleEval itemCount = new();

        /// <summary>
        /// useRule defaults to true, so new instances open in rule mode; the "useRule" strings in
        /// the ShowIf/HideIf attributes look this member up by name and must be renamed with it.
        /// </summary>
        [LabelText("使用筛选规则")]
        public bool useRule = true;

        [LabelText("喜好标签")]
        [ShowIf("useRule", true)]
        public string[] favTags = { };

        /// <summary>
        /// HideIf on the same flag is the inverse of the ShowIf on favTags, so exactly one of the
        /// two lists is visible at a time.
        /// </summary>
        [LabelText("指定物品id或名称")]
        [HideIf("useRule", true)]
        public string[] idOrNames = { };
    }


    /// <summary>
    /// Pairs a target character with an expression whose result is the new level; hasLog defaults
    /// to false.
    /// </summary>
    public class LevelChangeAction : ModifierAction
    {
        public override string GetName()
        {
            return "对目标的等级进行改变";
        }

        [LabelText("修改目标")]
        public DynamicModifierCharacter modifyTarget = new();

        [LabelText("等级结果算式")]
        public DynamicModifierSimpleEval eval = new();

        [LabelText("消息提示")]
        public bool hasLog = false;
    }

    /// <summary>
    /// 战场<系统>临时属性
    /// </summary>
    public class DynamicModifierModifyBattleActorPropAction : ModifierAction
    {
        [LabelText("要修改的属性字段")]
        public string key;

        [LabelText("使用算式")]
        public bool isEval;

        [LabelText("要修改的值")]
        [HideIf("isEval", true)]
        public decimal value;

        public override string GetName()
        {
            return "战斗_类似Buff修正战斗角色的战场<系统>临时属性";
        }


        [LabelText("buff目标")]
        public DynamicModifierCharacter modifyTarget = new();

        [LabelText("要修改的值")]
        [ShowIf("@isEval", true)]
        public DynamicModifierSimpleEval eval = new();

    }

    /// <summary>
    /// 战场<自定义>临时属性
    /// </summary>
    public class DynamicModifierModifyBattleActorTpropAction : ModifierAction
    {
        /// <summary>
        /// Mirrors the previous class field for field, with the same isEval switch between value
        /// and eval; only the display name differs.
        /// </summary>
        [LabelText("要修改的属性字段")]
        public string key;

        [LabelText("使用算式")]
        public bool isEval;

        [LabelText("要修改的值")]
        [HideIf("isEval", true)]
        public decimal value;

        public override string GetName()
        {
            return "战斗_赋值战斗角色的战场<自定义>临时属性";
        }

        [LabelText("buff目标")]
        public DynamicModifierCharacter modifyTarget = new();

        [LabelText("要修改的值")]
        [ShowIf("@isEval", true)]
        public DynamicModifierSimpleEval eval = new();

    }

    /// <summary>
    /// 开始奖励阶段，等待回合开始获得奖励
    /// </summary>
    public class DynamicModifierGiveBonusAction : ModifierAction
    {
        public override string GetName()
        {
            return "战斗_角色获得奖励回合";
        }
        /// <summary>
        /// weight defaults to 0.
        /// </summary>
        [LabelText("权重，多个触发数大生效")]
        public int weight = 0;

        /// <summary>
        /// buffsOnTrigger starts as an empty list, so an instance with no entries adds no buff ids.
        /// </summary>
        [LabelText("激活后附加buff，奖励回合开始生效")]
        public List<string> buffsOnTrigger = new();
    }


    public class DynamicModifierClearCdAction : ModifierAction
    {
        public override string GetName()
        {
            return "战斗_清除角色的技能CD";
        }

        [LabelText("作用目标")]
        public DynamicModifierCharacter modifyTarget = new();
    }

    public class DynamicModifierSecondWindAction : ModifierAction
    {
        public override string GetName()
        {
            return "【!仅限伤害检查阶段!】死了复活";
        }

        /// <summary>
        /// Range limits healthRate to 0–100 in the inspector and it defaults to 0, while
        /// healthValue defaults to 1, so a fresh instance restores a flat value rather than a
        /// proportion.
        /// </summary>
        [Range(0, 100)]
        [LabelText("重生按照比例回血")]
        public int healthRate = 0;

        [LabelText("重生按照数值回血")]
        public int healthValue = 1;

        /// <summary>
        /// effect is a string identifier that defaults to the same value as the effect in the
        /// summon data below.
        /// </summary>
        [LabelText("特效")]
        public string effect = "116";
    }

    public class DynamicModifierSummonActorAction : ModifierAction
    {
        /// <summary>
        /// Unlike most fields here, this one defaults to null, so any reader of it must handle an
        /// unset summon configuration.
        /// </summary>
        public DynamicModifierSummonActorActionData simpleSummonActorActionData = null;
        public override string GetName()
        {
            return "【!仅限伤害检查阶段!】召唤支援";
        }

        /// <summary>
        /// Groups the shared summon settings: an effect id, a range that defaults to 5, and an
        /// array of per-summon entries that starts empty.
        /// </summary>
        public class DynamicModifierSummonActorActionData
        {
            [LabelText("特效")]
            public string effect = "116";

            [LabelText("范围")]
            public int range = 5;

            [LabelText("召唤数据")]
            public DynamicModifierSummonActorActionSingleData[] datas = { };

        }

        /// <summary>
        /// One summon entry. summonInstanceProtection is shown only when summonInstance is true,
        /// and the level bounds default to 0 and 999.
        /// </summary>
        public class DynamicModifierSummonActorActionSingleData
        {
            [LabelText("被召唤者名称或ID")]
            [InfoBox("可以使用 OwnerTempVal_XXXX 召唤者，这将会转译成角色战场临时变量XXXX对应的角色id", InfoMessageType.Info, null)]
            public string summonTarget;

            [LabelText("召唤世界中真实角色，已死亡或在战场上无效")]
            public bool summonInstance = false;

            [LabelText("召唤的真实角色在战场上死伤不影响本体")]
            [ShowIf("@summonInstance", true)]
            public bool summonInstanceProtection = false;

            [LabelText("最低等级")]
            public int levelMin = 0; 

            [LabelText("最高等级")]
            public int levelMax = 999;
        }
    }

    /// <summary>
    /// The three message and buff strings have no initializer and stay null until set, while
    /// favTags and costItembuffList start as zero-length arrays.
    /// </summary>
    public class DynamicModifierMingDingAction : ModifierAction
    {
        [LabelText("没有物品获得得buff")]
        public string noItemBuff;
        [LabelText("消耗物品后显示的信息")]
        public string costItemInfo;
        [LabelText("没有物品后显示的信息")]
        public string noItemInfo;

        public override string GetName()
        {
            return "【酩酊醉意天赋专用】消耗物品得到Buff";
        }
        [LabelText("消耗物品的喜好物标签")]
        public string[] favTags = new string[0];
        [LabelText("消耗不同等级物品获得得buff")]
        public string[] costItembuffList = new string[0];
    }


    /// <summary>
    /// Each of the three relation aspects has a Keep/Override selector. Its matching override value
    /// is shown only when the selector equals Override. Because Keep is the first enum member and
    /// therefore the default, new instances show none of the override fields.
    /// </summary>
    public class DynamicModifierModifyRelationAction : ModifierAction
    {
        public override string GetName()
        {
            return "【仅限数种漫游关系检查】对目标角色的认识和关系判定临时篡改";
        }
        public enum RelationModifyType
        {
            [LabelText("保持原样")]
            Keep,
            [LabelText("临时覆盖")]
            Override
        }
        [LabelText("对认识与否的操作")]
        public RelationModifyType doKnow;

        [ShowIf("@doKnow==RelationModifyType.Override", true)]
        [LabelText("临时覆盖是不是认识为")]
        public bool overrideKnow;

        [LabelText("对个人关系的操作")]
        public RelationModifyType doRelation;

        [ShowIf("@doRelation==RelationModifyType.Override", true)]
        [LabelText("临时覆盖个人关系为")]
        public int overrideRelation;

        [LabelText("对势力关系的操作")]
        public RelationModifyType doFaction;

        [ShowIf("@doFaction==RelationModifyType.Override", true)]
        [LabelText("临时覆盖势力关系为")]
        public decimal overrideFaction;

        /// <summary>
        /// affectSex starts empty.
        /// </summary>
        [LabelText("能够影响的性别(All无效)")]
        public List<CharacterSex> affectSex = new List<CharacterSex>();
    }


    /// <summary>
    /// Carries no parameters; only its display name distinguishes it.
    /// </summary>
    public class DynamicModifierNewInternalKungfuEffectAction : ModifierAction
    {
        public override string GetName()
        {
            return "【仅限在内功触发阶段】主内功生效效果_特效播放和数值检查";
        }
    }

    /// <summary>
    /// target is a single id-or-name string, and couldRespawn defaults to true.
    /// </summary>
    public class DynamicModifierKillCharacterAction : ModifierAction
    {
        [LabelText("目标id或名称")]
        public string target;

        public override string GetName()
        {
            return "杀死指定角色";
        }

        [LabelText("如果角色模板配置重生时间那么允许重生")]
        public bool couldRespawn = true;

    }

    /// <summary>
    /// Holds two character references, one for the character taking the damage and one for the
    /// character being covered, plus a share of the damage.
    /// </summary>
    public class DynamicModifierOneTimeGuardAction : ModifierAction
    {
        /// <summary>
        /// 承伤者
        /// </summary>
        [LabelText("承伤者")]
        public DynamicModifierCharacter guardian = new();

        /// <summary>
        /// 承伤目标
        /// </summary>
        [LabelText("承伤目标")]
        public DynamicModifierCharacter guardTarget = new();

        /// <summary>
        /// guardRate is a fraction clamped to 0–1 by the inspector, defaulting to 0.2.
        /// </summary>
        [LabelText("承伤比例")]
        [Range(0, 1)]
        public float guardRate = 0.2f;
        public override string GetName()
        {
            return "生成一次性伤害承担";
        }
    }


    /// <summary>
    /// damageTransfer is created inline, so it is never null on a new instance.
    /// </summary>
    public class DynamicModifierOneTimeShieldAction : ModifierAction
    {
        [LabelText("转移者")]
        public DynamicModifierCharacter guardian = new();

        [LabelText("转移数据")]
        public DamageTransfer damageTransfer = new();

        public override string GetName()
        {
            return "制造一次性的伤害转移";
        }
    }


    public class DynamicModifierLuaAction : ModifierAction
    {
        [LabelText("lua脚本(文件)")]
        [PropertyTooltip("lua脚本文件，当使用文件后，输入框内脚本将不生效")]
        public TextAsset luaScriptAsset = null;

        [LabelText("lua脚本")]
        [MultiLineProperty(5)]
        [HideIf("@luaScriptAsset!=null", true)]
        public string luaScript;

        public override string GetName()
        {
            return "执行lua脚本";
        }
    }


    /// <summary>
    /// Carries no parameters; only its display name distinguishes it.
    /// </summary>
    public class RegisterBuffAsActivedByKungfu : ModifierAction
    {
        public override string GetName()
        {
            return "把这个buff注册给武功事件，以便于图形层显示";
        }
    }


    /// <summary>
    /// debugInfo has no default and is null until set.
    /// </summary>
    public class DynamicModifierDebugAction : ModifierAction
    {
        [LabelText("要输出的内容")]
        public string debugInfo;

        public override string GetName()
        {
            return "在控制台输出调试信息，无实际功能";
        }
    }
}
