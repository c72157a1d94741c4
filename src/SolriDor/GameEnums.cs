/*
 * Declares enums shared across the SolriDor code, plus the IKungfuAtomicEffect interface and the
 * RandomBuffWithWeight struct. Most are plain ordinals. Five are [Flags] enums: BondType,
 * FastForwardOptions, InstallDLC, KungfuCastRule and ItemType. Their members are single bits or
 * named unions of them, so values are combined with | and tested with &. LabelText attributes from
 * the inspector plugin give the editor display names, which may differ from the member
 * identifiers. Inserting a member ahead of others in an implicitly numbered enum shifts the
 * integers of every member after it.
 */
using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor
{
    /// <summary>
    /// Numbered from 100 rather than 0, so default(AdditionDebuffTypes) is 0, which matches no
    /// member.
    /// </summary>
    public enum AdditionDebuffTypes
    {
        NegPoison = 100,
        NegInjure = 101,
        NegSeal = 102,
        NegBleed = 103,
        NegBlind = 104,
    }

    public enum AruaFaction
    {
        SameFaction,
        DifferentFaction,
        Both,
    }

    public enum AruaTarget
    {
        SameTeam,
        EnemyTeam,
        SameTeamAndAllie,
    }

    public enum BHTaskType
    {
        NPC,
        BOSS,
        ITEM_GROUP,
        ITEM_TYPE,
        NULL,
    }

    public enum BattleFinishResult
    {
        Win,
        Lose,
        ForceOver,
        RetreatFromInstantBattle,
    }

    /// <summary>
    /// Single-bit relations that combine, e.g. Husband | Parent = 1 | 4 = 5; None (0) means no
    /// bond, and the uint base leaves room for bits above 8.
    /// </summary>
    [Flags]
    public enum BondType : uint
    {
        [LabelText("无")]
        None = 0,
        [LabelText("丈夫")]
        Husband = 1 << 0,
        [LabelText("妻子")]
        Wife = 1 << 1,
        [LabelText("长辈")]
        Parent = 1 << 2,
        [LabelText("晚辈")]
        Child = 1 << 3,
        [LabelText("兄弟姐妹")]
        BrotherAndSister = 1 << 4,
        [LabelText("师傅")]
        Shifu = 1 << 5,
        [LabelText("弟子")]
        Student = 1 << 6,
        [LabelText("主人")]
        Master = 1 << 7,
        [LabelText("奴隶")]
        Slave = 1 << 8,
    }

    public enum BuffTickType
    {
        Infinite,
        Time,
        Battle,
        BattleAction,
        Mannual,
        Dlc1Turn,
    }

    public enum CameraFollowNodeSelectionMode
    {
        ID,
        Team,
        坐标,
    }

    public enum CharacterSex
    {
        Female = 0,
        Male = 1,
        Undefined = 2,
        Animal = 3,
        /// <summary>
        /// All = 100 sits well outside the 0–3 range of the single values, so adding a value as 4
        /// would not collide with it.
        /// </summary>
        All = 100,
    }

    public enum CurrencyType
    {
        [LabelText("铜钱")]
        Coin = 0,
        [LabelText("充值代币")]
        Gold = 1,
        [LabelText("门派贡献")]
        FTributePoint = 2,
        [LabelText("通天塔货币")]
        PagodaCoin = 3,
        [LabelText("钱")]
        SLGCoin = 10,
        [LabelText("贡献点")]
        SLGTribute = 11,
        [LabelText("粮食")]
        SLGFood = 12,
        [LabelText("矿物")]
        SLGMine = 13,
        [LabelText("药材")]
        SLGDrug = 14,
        [LabelText("木材")]
        SLGWood = 15,
    }

    [Flags]
    public enum FastForwardOptions : uint
    {
        /// <summary>
        /// uint.MaxValue sets every bit, including bits no member names, so All also matches any
        /// option added later.
        /// </summary>
        All = uint.MaxValue,
        None = 0,
        EffectTeamStamina = 1 << 0,
        EffectTeamMood = 1 << 1,
        NpcRespawn = 1 << 2,
        PetHungry = 1 << 3,
    }

    public enum FiefBuffTarget
    {
        主角,
        全队,
        队伍男性,
        队伍女性,
        宠物,
    }

    public enum FiefBuildingType
    {
        华清泉,
        天工坊,
        药膳坊,
        后山,
        悟道碑,
        珍宝阁,
        正房,
    }

    public enum GameDlcMode
    {
        Default,
        DLC1,
        DLC2,
        DLC3,
        DLC4,
        DLC5,
    }

    public interface IKungfuAtomicEffect
    {
        string GetInfo();
    }

    [Flags]
    public enum InstallDLC
    {
        /// <summary>
        /// Members use bits 1–3 and bit 0 has no member, so DLC1 alone is 2 and all three together
        /// are 14.
        /// </summary>
        None = 0,
        DLC1 = 1 << 1,
        DLC2 = 1 << 2,
        DLC3 = 1 << 3,
    }

    public enum InterForceType
    {
        Yin,
        Yang,
        Mixed,
        Innate,
        Random,
        All,
    }

    public enum InternalKungfuActiveStage
    {
        None,
        OnAttack,
        OnDefend,
    }

    public enum ItemGenericType
    {
        None,
        Equipment,
        KungfuBook,
        Consumable,
        Material,
        Misc,
    }

    /// <summary>
    /// A concrete subtype is one bit, and each group member is a union of those bits, so an item
    /// belongs to a group when (type &amp; group) != 0. All = 2^57 − 1 sets bits 0–56.
    /// </summary>
    [Flags]
    public enum ItemType : ulong
    {
        Equip_Weapon_None = 0ul,
        Equip_Weapon_Glove = 1ul,
        Equip_Weapon_Sword = 2ul,
        Equip_Weapon_Blade = 4ul,
        Equip_Weapon_Lance = 8ul,
        Equip_Weapon_Staff = 16ul,
        /// <summary>
        /// Bit 5 is a fruit, although it lies among the weapon bits; Equip_Weapon leaves it out and
        /// Consumeable_Edible_MuggleFood takes it in.
        /// </summary>
        Consumeable_Edible_Fruit = 32ul,
        Equip_Weapon_Fan = 64ul,
        Equip_Weapon_Dagger = 128ul,
        Equip_Weapon_Brush = 256ul,
        Equip_Weapon_Guqin = 512ul,
        Equip_Weapon_Flute = 1024ul,
        Equip_Weapon_Pipa = 2048ul,
        /// <summary>
        /// 4063 is the union of every Equip_Weapon_* bit from 1 through 2048 except 32.
        /// </summary>
        Equip_Weapon = 4063ul,
        Equip_Armor = 4096ul,
        Equip_Amulet = 8192ul,
        /// <summary>
        /// Union of the three pet bits 2^54, 2^55 and 2^56 (Equip_Weapon_Pet, Equip_Armor_Pet,
        /// Equip_Amulet_Pet); Equip does not include them.
        /// </summary>
        Equip_Pet = 126100789566373888ul,
        /// <summary>
        /// 16351 = Equip_Weapon 4063 + Equip_Armor 4096 + Equip_Amulet 8192.
        /// </summary>
        Equip = 16351ul,
        KungfuBook_Outer_Fist = 16384ul,
        KungfuBook_Outer_Sword = 32768ul,
        KungfuBook_Outer_Blade = 65536ul,
        KungfuBook_Outer_Lance = 131072ul,
        KungfuBook_Outer_Staff = 262144ul,
        Consumeable_Material_Vege = 524288ul,
        KungfuBook_Outer_Fan = 1048576ul,
        KungfuBook_Outer_Dagger = 2097152ul,
        KungfuBook_Outer_Brush = 4194304ul,
        KungfuBook_Outer_Guqin = 8388608ul,
        KungfuBook_Outer_Flute = 16777216ul,
        KungfuBook_Outer_Pipa = 33554432ul,
        /// <summary>
        /// 393216 = Lance 131072 + Staff 262144.
        /// </summary>
        KungfuBook_Outer_Long = 393216ul,
        /// <summary>
        /// 7340032 = Fan + Dagger + Brush.
        /// </summary>
        KungfuBook_Outer_Short = 7340032ul,
        /// <summary>
        /// 58720256 = Guqin + Flute + Pipa.
        /// </summary>
        KungfuBook_Outer_Music = 58720256ul,
        /// <summary>
        /// 66568192 = Fist + Sword + Blade plus the Long, Short and Music groups.
        /// </summary>
        KungfuBook_Outer = 66568192ul,
        KungfuBook_Inner = 67108864ul,
        /// <summary>
        /// The Outer group plus the Inner bit 67108864.
        /// </summary>
        KungfuBook = 133677056ul,
        Consumeable_Edible_Meal = 134217728ul,
        Consumeable_Edible_Elixir = 536870912ul,
        Consumeable_Edible_Medicine = 1073741824ul,
        /// <summary>
        /// 1610612736 = Elixir 536870912 + Medicine 1073741824.
        /// </summary>
        Consumeable_Edible_MageFood = 1610612736ul,
        /// <summary>
        /// 134217760 = Meal 134217728 + Fruit 32.
        /// </summary>
        Consumeable_Edible_MuggleFood = 134217760ul,
        /// <summary>
        /// Union of MageFood and MuggleFood.
        /// </summary>
        Consumeable_Edible = 1744830496ul,
        Consumeable_Material_Meat = 2147483648ul,
        Consumeable_Material_Water = 4294967296ul,
        Consumeable_Material_Herb = 8589934592ul,
        Consumeable_Material_Ore = 17179869184ul,
        Consumeable_Material_Wood = 34359738368ul,
        Consumeable_Material_Hide = 68719476736ul,
        Consumeable_Material_Misc = 4503599627370496ul,
        Consumeable_Recipe = 70368744177664ul,
        Consumeable_Material_Other = 4503672641814528ul,
        /// <summary>
        /// Union of Consumeable_Material_Other with the Vege, Meat, Herb, Ore, Wood and Seafood
        /// bits.
        /// </summary>
        Consumeable_Material = 4512531012386816ul,
        Consumable_Chest = 9042383626829824ul,
        Consumeable = 9112754115837984ul,
        Misc_Treasure_Tea = 137438953472ul,
        Misc_Treasure_Copybook = 274877906944ul,
        Misc_Treasure_Painting = 549755813888ul,
        Misc_Treasure_Antique = 1099511627776ul,
        Misc_Treasure_Toy = 2199023255552ul,
        Misc_Treasure_Makeup = 4398046511104ul,
        Consumeable_Material_Seafood = 8796093022208ul,
        Misc_Treasure_Valuable = 17592186044416ul,
        Consumeable_Special = 35184372088832ul,
        Consumeable_ChestItem = 9007199254740992ul,
        Consumeable_SlgPersonal = 35184506306560ul,
        Consumeable_SlgFaction = 9007199791611904ul,
        /// <summary>
        /// Union of the seven Misc_Treasure_* bits, Tea through Valuable.
        /// </summary>
        Misc_Treasure = 26250840113152ul,
        Misc_HidWep = 140737488355328ul,
        Misc_Quest = 281474976710656ul,
        Misc_Prop = 562949953421312ul,
        Misc_Map_Normal = 1125899906842624ul,
        /// <summary>
        /// Bit 28, far below the other Misc bits; Misc_Map adds it to Misc_Map_Normal.
        /// </summary>
        Misc_Map_Treasure = 268435456ul,
        Misc_Map = 1125900175278080ul,
        Misc_Poison = 2251799813685248ul,
        Equip_Weapon_Pet = 18014398509481984ul,
        Equip_Armor_Pet = 36028797018963968ul,
        Equip_Amulet_Pet = 72057594037927936ul,
        Misc = 3263213072285696ul,
        All = 144115188075855871ul,
    }

    public enum KungfuAtomicEffectExcludeActor
    {
        None,
        [LabelText("战友")]
        Friends,
        [LabelText("敌人")]
        Enemys,
        [LabelText("使用者")]
        Self,
        [LabelText("选中对象")]
        Select,
        [LabelText("非选中对象")]
        NoSelect,
    }

    /// <summary>
    /// NotOnBlock unites the five placement rules and leaves Charge out; MustHasActor unites the
    /// three rules that name actors, so a single &amp; test covers any of them.
    /// </summary>
    [Flags]
    public enum KungfuCastRule
    {
        None = 0,
        HasPath = 1 << 0,
        OnEmptyGroundOnly = 1 << 1,
        OnEnemyOnly = 1 << 2,
        OnFriendOnly = 1 << 3,
        OnAnyActorOnly = 1 << 4,
        Charge = 1 << 5,
        NotOnBlock = HasPath | OnEmptyGroundOnly | OnEnemyOnly | OnFriendOnly | OnAnyActorOnly,
        MustHasActor = OnEnemyOnly | OnFriendOnly | OnAnyActorOnly,
    }

    public enum KungfuCastType
    {
        Point,
        FourWays,
        EightWays,
        None,
    }

    public enum KungfuEffectDirRule
    {
        Caster,
        Individual,
    }

    public enum KungfuTargetAffectLevel
    {
        None,
        Full,
        FirendlyFire,
    }

    public enum KungfuType
    {
        Outernal,
        Internal,
        Unique,
        Special,
        Bond,
    }

    public enum NewsType
    {
        /// <summary>
        /// Numbered from 1, so 0 matches no member.
        /// </summary>
        Introduction = 1,
        FrontPage,
        Brief,
        Anecdote,
        PeopleComment,
        KungfuComment,
        PropRank,
        Forces,
        Wanted,
        GameTips,
        Competition,
    }

    public enum NpcBattleTactics
    {
        Coward,
        Aggressive,
        Defensive,
        Supportive,
        Cautiously,
        Player,
        NormalAttackAssist,
        Advanced,
        CounterAttack,
    }

    public enum NpcSocialClass
    {
        Common,
        Trader,
        Craftsman,
        Warrior,
        Richer,
        Officer,
        Servant,
        Singer,
        Rogue,
        Highborne,
        Beggar,
        Player,
    }

    public enum NpcType
    {
        Player,
        Functional,
        Neutual,
        Villager,
        Company,
        Animal,
    }

    public enum PlanType
    {
        Null,
        Level,
        Kungfu,
        Search,
        Construct,
        Battle,
        MAX,
    }

    /// <summary>
    /// Pairs a buff key with a weight that the inspector edits within 0–100.
    /// </summary>
    public struct RandomBuffWithWeight
    {
        [HideLabel]
        public string buffKey;
        [LabelText("权重")]
        [Range(0f, 100f)]
        public float weight;
    }

    public enum RelationOffensive
    {
        激进,
        中庸,
        保守,
    }

    public enum TargetType
    {
        None,
        SurvivalDayCount,
        Items,
        ScenarioName,
        EnterMap,
        StoryTagString,
        PropertyValue,
        Money,
        NpcRelation,
        PartnerInTeam,
        DifficultScore,
        UseItemTypeRarity,
        Bond,
        PagodaScore,
    }
}
