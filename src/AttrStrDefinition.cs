/*
 * Gathers the string keys for team and character properties into named members, so other code
 * names a property through a field instead of repeating its literal. The team keys are static
 * fields, while the character keys are constants grouped by region. Two helper methods build fresh
 * sets from these constants: one of the 26 ability keys, and one of the five keys zzCon, zzStr,
 * zzInt, zzDex and zzLuc.
 */
using System.Collections.Generic;

/// <summary>
/// Unlike CharacterPropStr, these two members are static fields rather than const. Their values are
/// read at run time, any code can reassign them, and they cannot be used as case labels or
/// attribute arguments.
/// </summary>
public static class TeamPropStr
{
    // 队伍体力
    public static string stamina = "队伍体力";
    // 队伍心情
    public static string mood = "队伍心情";
}

/// <summary>
/// Every member here is const, so its string is copied into each caller when that caller is
/// compiled, and editing a value only reaches callers that are rebuilt. Each value must stay
/// distinct from the others: two members with the same string would name the same property and
/// would collapse to one entry in the sets built below.
/// </summary>
static public class CharacterPropStr
{
    #region 月燎原属性

    // hp生命
    public const string hp = "生命";
    // ep内力
    public const string ep = "内力";

    // 体质
    public const string chaCon = "体质";
    // 臂力
    public const string chaStr = "臂力";
    // 悟性
    public const string chaInt = "悟性";
    // 敏捷
    public const string chaDex = "敏捷";
    // 福缘
    public const string chaLuc = "福缘";

    // 体质资质
    public const string zzCon = "资质体质";
    // 臂力资质
    public const string zzStr = "资质臂力";
    // 悟性资质
    public const string zzInt = "资质悟性";
    // 敏捷资质
    public const string zzDex = "资质敏捷";
    // 福缘资质
    public const string zzLuc = "资质福缘";

    // 体质经验
    public const string chaConExp = "体质经验";
    // 臂力经验
    public const string chaStrExp = "臂力经验";
    // 悟性经验
    public const string chaIntExp = "悟性经验";
    // 敏捷经验
    public const string chaDexExp = "敏捷经验";
    // 福缘经验
    public const string chaLucExp = "福缘经验";

    // 攻击
    public const string ap = "攻击";
    // 防御
    public const string dp = "防御";

    // 专属值医术
    public const string tecHeal = "医术";
    // 专属值毒术
    public const string tecPoison = "毒术";
    // 专属值暗器
    public const string tecHidWep = "暗器";
    // 专属值拳掌
    public const string tecMelee = "拳掌";
    // 专属值御剑
    public const string tecSword = "御剑";
    // 专属值耍刀
    public const string tecBlade = "耍刀";
    // 专属值长兵
    public const string tecLongWep = "长兵";
    // 专属值短兵
    public const string tecShortWep = "短兵";
    // 专属值乐器
    public const string tecMusical = "乐器";
    // 最高专属值
    public const string tecMaxWep = "最高专属值";
    // 专属值轻功
    public const string tecLight = "轻功";
    // 伤害反弹
    public const string tecDamageRtn = "伤害反弹";
    // 伤害分摊
    public const string tecDamageNear = "伤害分摊";
    // 伤害溅射
    public const string tecDamageSplash = "伤害溅射";

    // 武学常识
    public const string kungfuSense = "武学常识";
    // 实战能力
    public const string battlePower = "实战能力";

    // 解锁
    public const string ulkFocus = "蓄力解锁";
    /// <summary>
    /// Like ulkFocus above, each unlock key ends in 解锁. This keeps them distinct from technique
    /// keys that share their first characters; ulkHidWep differs from tecHidWep only by that
    /// suffix.
    /// </summary>
    public const string ulkDefence = "防御解锁";
    public const string ulkSpeedEnhace = "轻身解锁";
    public const string ulkBreath = "调息解锁";
    public const string ulkPoison = "施毒解锁";
    public const string ulkAntidote = "解毒解锁";
    public const string ulkHeal = "治疗解锁";
    public const string ulkHidWep = "暗器解锁";
    public const string ulkDoubleStrike = "左右互搏解锁";

    // 自宫标记
    public const string flagCastrate = "自宫";

    // 战斗属性-命中
    public const string tecPrec = "命中";

    // 战斗属性-闪避
    public const string tecDodge = "闪避";

    // 战斗属性-暴击
    public const string tecCrit = "暴击";

    // 战斗属性-暴击抗性
    public const string tecAntiCrit = "暴击抗性";

    // 战斗属性-格挡
    public const string tecParry = "格挡";

    // 战斗属性-互搏
    public const string tecDoubleStrike = "互搏";

    // 战斗属性-反击
    public const string tecCounterAttack = "反击";

    // 战斗属性-秒杀
    public const string tecOnePunch = "秒杀";

    // 仁德
    public const string moralRen = "仁德";

    // 义气
    public const string moralYi = "义气";

    // 礼节
    public const string moralLi = "礼节";

    // 智慧
    public const string moralZhi = "智慧";

    // 信用
    public const string moralXin = "信用";

    // 勇气
    public const string moralYong = "勇气";

    // 冲穴点数
    public const string jmPoint = "冲穴点数";

    // 资质点数
    public const string zzPoint = "资质点数";
    // 已用资质点数
    public const string zzPointUsed = "已用资质点数";

    // 成长点
    public const string livingExp = "江湖历练";

    // 丹药计数
    public const string elixirCount = "丹药计数";

    // 能力
    #region 能力 
    // 采集
    public const string ability_Gathering_Mine = "能力_采集_采矿";
    /// <summary>
    /// Ability keys follow the pattern 能力_&lt;category&gt;_&lt;name&gt;, with the category matching
    /// the region comment above each group. GetAllAbilityStrs lists these same members by hand, so
    /// a new ability key must also be added there to appear in that set.
    /// </summary>
    public const string ability_Gathering_Wood = "能力_采集_伐木";
    public const string ability_Gathering_Medicine = "能力_采集_采药";
    public const string ability_Gathering_Fish = "能力_采集_钓鱼";
    public const string ability_Gathering_Debug = "能力_采集_捉虫";
    // 制造
    public const string ability_Craft_Weapon = "能力_制造_兵器";
    /// <summary>
    /// The crafting group has six keys, one more than each of the other four ability groups.
    /// </summary>
    public const string ability_Craft_Armor = "能力_制造_护甲";
    public const string ability_Craft_Food = "能力_制造_食物";
    public const string ability_Craft_Elixir = "能力_制造_丹药";
    public const string ability_Craft_Prop = "能力_制造_饰品";
    public const string ability_Craft_Combine = "能力_制造_合成";
    // 鉴定
    public const string ability_Identify_Drawing = "能力_鉴定_字画";
    public const string ability_Identify_Book = "能力_鉴定_书籍";
    public const string ability_Identify_Antique = "能力_鉴定_古董";
    public const string ability_Identify_Prop = "能力_鉴定_饰品";
    public const string ability_Identify_Elixir = "能力_鉴定_丹药";
    // 市井
    public const string ability_Rogue_Steal = "能力_市井_暗取";
    public const string ability_Rogue_Paralyze = "能力_市井_点穴";
    public const string ability_Rogue_Poison = "能力_市井_下毒";
    public const string ability_Rogue_Mechanic = "能力_市井_机关";
    public const string ability_Rogue_Assassin = "能力_市井_突袭";
    // 生存
    public const string ability_Survive_Persuade = "能力_生存_口才";
    public const string ability_Survive_Trade = "能力_生存_经商";
    public const string ability_Survive_Discover = "能力_生存_探索";
    public const string ability_Survive_Mapping = "能力_生存_识图";
    public const string ability_Survive_Pet = "能力_生存_驯兽";
    #endregion

    // 能力经验
    #region 能力经验
    // 采集
    public const string abilityExp_Gathering_Mine = "能力经验_采集_采矿";
    /// <summary>
    /// Experience keys repeat each ability key with 能力经验_ in place of 能力_. Because 能力_ is not a
    /// prefix of 能力经验_, a prefix test for one group never matches the other.
    /// </summary>
    public const string abilityExp_Gathering_Wood = "能力经验_采集_伐木";
    public const string abilityExp_Gathering_Medicine = "能力经验_采集_采药";
    public const string abilityExp_Gathering_Fish = "能力经验_采集_钓鱼";
    public const string abilityExp_Gathering_Debug = "能力经验_采集_捉虫";
    // 制造
    public const string abilityExp_Craft_Weapon = "能力经验_制造_兵器";
    public const string abilityExp_Craft_Armor = "能力经验_制造_护甲";
    public const string abilityExp_Craft_Food = "能力经验_制造_食物";
    public const string abilityExp_Craft_Elixir = "能力经验_制造_丹药";
    public const string abilityExp_Craft_Prop = "能力经验_制造_饰品";
    public const string abilityExp_Craft_Combine = "能力经验_制造_合成";
    // 鉴定
    public const string abilityExp_Identify_Drawing = "能力经验_鉴定_字画";
    public const string abilityExp_Identify_Book = "能力经验_鉴定_书籍";
    public const string abilityExp_Identify_Antique = "能力经验_鉴定_古董";
    public const string abilityExp_Identify_Prop = "能力经验_鉴定_饰品";
    public const string abilityExp_Identify_Elixir = "能力经验_鉴定_丹药";
    // 市井
    public const string abilityExp_Rogue_Steal = "能力经验_市井_暗取";
    public const string abilityExp_Rogue_Paralyze = "能力经验_市井_点穴";
    public const string abilityExp_Rogue_Poison = "能力经验_市井_下毒";
    public const string abilityExp_Rogue_Mechanic = "能力经验_市井_机关";
    /// <summary>
    /// This member's name ends in Raid while its ability counterpart is ability_Rogue_Assassin.
    /// Both strings end in 突袭, so pairing the two groups by string tail matches them, but pairing
    /// by member name does not.
    /// </summary>
    public const string abilityExp_Rogue_Raid = "能力经验_市井_突袭";
    // 生存
    public const string abilityExp_Survive_Persuade = "能力经验_生存_口才";
    public const string abilityExp_Survive_Trade = "能力经验_生存_经商";
    public const string abilityExp_Survive_Discover = "能力经验_生存_探索";
    public const string abilityExp_Survive_Mapping = "能力经验_生存_识图";
    public const string abilityExp_Survive_Pet = "能力经验_生存_驯兽";
    #endregion

    // 暂时统一化消灭掉教授武功的前置条件
    public const string taughtAbility = "已教授能力";


    #endregion

    #region 小狗放养属性

    // 宠物饱食度
    public const string petStuffed = "宠物饱食度";
    // 上次饱食检查
    public const string quaterPassedFromLastStuffedCheck = "上次饱食检查";

    // 名声级别
    public const string repLevel = "名声级别";
    // 名声经验
    public const string repExp = "名声经验";

    // 未转化消费额
    public const string unconvPurchased = "未转化消费额";

    #endregion

    #region 陌生化属性

    // 侧击触发
    public const string triggerFlank = "侧击触发";

    // 侧击免疫
    public const string immuneFlank = "侧击免疫";

    // 背击触发
    public const string triggerBackstab = "背击触发";

    // 背击免疫
    public const string immuneBackstab = "背击免疫";

    // 真实伤害
    public const string realDamage = "真实伤害";

    // "城镇心情"
    public const string dlc1Mood = "DLC1心情";

    #endregion

    #region 获取特定类型属性列表
    //  获得所有能力属性
    public static HashSet<string> GetAllAbilityStrs()
    {
        // A new set is built on every call, so a caller may add or remove entries without
        // affecting other callers, at the cost of rebuilding it each time.
        var result = new HashSet<string>();

        // Only the ability keys go in, 5 gathering, 6 crafting, 5 identifying, 5 rogue and 5
        // survival ones, for 26 in all; the matching experience keys are not included. Add order
        // has no effect on the set.
        result.Add(CharacterPropStr.ability_Gathering_Mine);
        result.Add(CharacterPropStr.ability_Gathering_Wood);
        result.Add(CharacterPropStr.ability_Gathering_Medicine);
        result.Add(CharacterPropStr.ability_Gathering_Fish);
        result.Add(CharacterPropStr.ability_Gathering_Debug);

        result.Add(CharacterPropStr.ability_Craft_Armor);
        result.Add(CharacterPropStr.ability_Craft_Weapon);
        result.Add(CharacterPropStr.ability_Craft_Combine);
        result.Add(CharacterPropStr.ability_Craft_Food);
        result.Add(CharacterPropStr.ability_Craft_Elixir);
        result.Add(CharacterPropStr.ability_Craft_Prop);

        result.Add(CharacterPropStr.ability_Identify_Antique);
        result.Add(CharacterPropStr.ability_Identify_Prop);
        result.Add(CharacterPropStr.ability_Identify_Elixir);
        result.Add(CharacterPropStr.ability_Identify_Book);
        result.Add(CharacterPropStr.ability_Identify_Drawing);

        result.Add(CharacterPropStr.ability_Rogue_Steal);
        result.Add(CharacterPropStr.ability_Rogue_Paralyze);
        result.Add(CharacterPropStr.ability_Rogue_Poison);
        result.Add(CharacterPropStr.ability_Rogue_Mechanic);
        result.Add(CharacterPropStr.ability_Rogue_Assassin);

        result.Add(CharacterPropStr.ability_Survive_Persuade);
        result.Add(CharacterPropStr.ability_Survive_Trade);
        result.Add(CharacterPropStr.ability_Survive_Discover);
        result.Add(CharacterPropStr.ability_Survive_Mapping);
        result.Add(CharacterPropStr.ability_Survive_Pet);

        return result;
    }
    /// <summary>
    /// Returns a fresh set of the five keys zzCon through zzLuc. zzPoint and zzPointUsed are left
    /// out even though their member names share the zz prefix, so a membership test against this
    /// set treats them as other properties.
    /// </summary>
    public static HashSet<string> GetAllZzProps()
    {
        var result = new HashSet<string>();

        result.Add(CharacterPropStr.zzCon);
        result.Add(CharacterPropStr.zzDex);
        result.Add(CharacterPropStr.zzInt);
        result.Add(CharacterPropStr.zzLuc);
        result.Add(CharacterPropStr.zzStr);

        return result;
    }

    #endregion
}
