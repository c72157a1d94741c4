/*
 * Defines one character template record loaded from JSON game data. Each public field maps through
 * JsonProperty to a key in the data file and through LabelText to its label in the editor
 * inspector. CharacterPoolDataScriptObject owns and indexes these records. GetCurrentData and the
 * static GetPool both reach that table through BaseDataClass.GetGameData, so lookups only succeed
 * once the table has been loaded and generated. Hash is the one field with no JSON key; it is
 * filled in after all data is generated.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace GameData
{
	/// <summary>
	/// Uid and UName come from BaseDataStorageClass, and the owning table keys its two lookups on
	/// them. No field here has an initializer, so any array or reference field whose key is missing
	/// from the data stays null.
	/// </summary>
	public class CharacterPoolData: BaseDataStorageClass
	{
		/// <summary>
		/// Returns the loaded table of character templates, the same table that GetPool reads.
		/// </summary>
		public override  BaseDataClass GetCurrentData()
		{
			return  BaseDataClass.GetGameData<CharacterPoolDataScriptObject>();
		}
		/// <summary>
		/// Looks a template up by numeric Uid. It yields null both when the table is not loaded
		/// (the ?. short-circuits) and when the id has no entry, so callers must check for null.
		/// </summary>
		public static CharacterPoolData GetPool(int id)
		{
			return BaseDataClass.GetGameData<CharacterPoolDataScriptObject>()?.GetData(id);
		}
		/// <summary>
		/// Several cities are held together as one raw string, for example two cities written as
		/// "a,b"; nothing in this class splits it.
		/// </summary>
		[LabelText("出生城市，多个英逗分隔")]
		[JsonProperty("birthCity")]
		public string birthCity;
		/// <summary>
		/// Read-only alias of the base UName, which is also the key the owning table uses in its
		/// name dictionary.
		/// </summary>
		public string IDName => UName;
		[LabelText("陌生时姓名")]
		[JsonProperty("nameAsStranger")]
		public string NameAsStranger;
		[LabelText("姓氏")]
		[JsonProperty("surName")]
		public string SurName;
		[LabelText("名")]
		[JsonProperty("givenName")]
		public string GivenName;
		[LabelText("称号")]
		[JsonProperty("personalTitle")]
		public string PersonalTitle;
		[LabelText("性别")]
		[JsonProperty("sex")]
		public SolriDor.CharacterSex Sex;
		[LabelText("是独特角色")]
		[JsonProperty("isUnique")]
		public  bool IsUnique;
		[LabelText("随世界创建生成")]
		[JsonProperty("genWithWorld")]
		public  bool GenWithWorld;
		[LabelText("无法被无缝战斗杀死")]
		[JsonProperty("surviveInInstantBattle")]
		public  bool SurviveInInstantBattle;
		/// <summary>
		/// The JSON key is written exactly as "portait". Existing data files must use that key, so
		/// change it only together with the data; the same holds for "hudOffet", "schedul",
		/// "fongItemTags" and "relationThesholdByStory" below.
		/// </summary>
		[LabelText("角色立绘")]
		[JsonProperty("portait")]
		public string Portait;
		[LabelText("角色动画形象与战斗小头像")]
		[JsonProperty("avatarR")]
		public string[] AvatarR;
		[LabelText("角色移动速度")]
		[JsonProperty("speed")]
		public float Speed;
		[LabelText("Hud纵向偏移")]
		[JsonProperty("hudOffet")]
		public float HudOffet;
		[LabelText("休闲待机动画种类")]
		[JsonProperty("idleAnims")]
		public int[] IdleAnims;
		[LabelText("需要显示boss光圈")]
		[JsonProperty("hasBossIndicator")]
		public  bool HasBossIndicator;
		[LabelText("名声等级")]
		[JsonProperty("repLevel")]
		public int RepLevel;
		[LabelText("名声点数")]
		[JsonProperty("repExp")]
		public int RepExp;
		[LabelText("体质")]
		[JsonProperty("chaCon")]
		public  int ChaCon;
		[LabelText("臂力")]
		[JsonProperty("chaStr")]
		public  int ChaStr;
		[LabelText("悟性")]
		[JsonProperty("chaInt")]
		public  int ChaInt;
		[LabelText("敏捷")]
		[JsonProperty("chaDex")]
		public  int ChaDex;
		[LabelText("福缘")]
		[JsonProperty("chaLuc")]
		public  int ChaLuc;
		[LabelText("可分派五维点")]
		[JsonProperty("rndChaPts")]
		public int RndChaPts;
		[LabelText("可分派点周目提升")]
		[JsonProperty("rndChaPtsByGameRun")]
		public int RndChaPtsByGameRun;
		[LabelText("初始等级")]
		[JsonProperty("level")]
		public int Level;
		[LabelText("初始历练")]
		[JsonProperty("exp")]
		public int Exp;
		[LabelText("初始生命")]
		[JsonProperty("hpR")]
		public int[] HpR;
		[LabelText("初始内力")]
		[JsonProperty("epR")]
		public int[] EpR;
		/// <summary>
		/// Unlike most keys here, this one starts with a capital letter; keep it as written so it
		/// lines up with the data.
		/// </summary>
		[LabelText("内力类型")]
		[JsonProperty("InterForceType")]
		public SolriDor.InterForceType InterForceType;
		[LabelText("初始攻击力")]
		[JsonProperty("apAddR")]
		public int[] ApAddR;
		[LabelText("初始防御力")]
		[JsonProperty("dpAddR")]
		public int[] DpAddR;
		[LabelText("初始轻功")]
		[JsonProperty("tecLightAddR")]
		public int[] TecLightAddR;
		[LabelText("初始医术")]
		[JsonProperty("tecHealAddR")]
		public int[] TecHealAddR;
		[LabelText("初始毒术")]
		[JsonProperty("tecPoisonAddR")]
		public int[] TecPoisonAddR;
		[LabelText("初始暗器")]
		[JsonProperty("tecHidWepAddR")]
		public int[] TecHidWepAddR;
		[LabelText("初始拳掌")]
		[JsonProperty("tecMeleeAddR")]
		public int[] TecMeleeAddR;
		[LabelText("初始御剑")]
		[JsonProperty("tecSwordAddR")]
		public int[] TecSwordAddR;
		[LabelText("初始耍刀")]
		[JsonProperty("tecBladeAddR")]
		public int[] TecBladeAddR;
		[LabelText("初始长兵")]
		[JsonProperty("tecLongWepAdd")]
		public int[] TecLongWepAdd;
		[LabelText("初始短兵")]
		[JsonProperty("tecShortWepAdd")]
		public int[] TecShortWepAdd;
		[LabelText("初始乐器")]
		[JsonProperty("tecMusicalAdd")]
		public int[] TecMusicalAdd;
		[LabelText("武学常识")]
		[JsonProperty("kungfuSense")]
		public int[] KungfuSense;
		[LabelText("实战能力")]
		[JsonProperty("battleExp")]
		public int[] BattleExp;
		[LabelText("击杀实战经验")]
		[JsonProperty("kungfuExpOnKill")]
		public int KungfuExpOnKill;
		[LabelText("击杀实战能力")]
		[JsonProperty("battleExpOnKill")]
		public int BattleExpOnKill;
		[LabelText("初始武器")]
		[JsonProperty("eqpWeapon")]
		public string EqpWeapon;
		[LabelText("初始防具")]
		[JsonProperty("eqpArmor")]
		public string EqpArmor;
		[LabelText("初始饰品")]
		[JsonProperty("eqpProp")]
		public string EqpProp;
		[LabelText("初始武功")]
		[JsonProperty("kungfu")]
		public KeyWithValues[] Kungfu;
		[LabelText("角色特征")]
		[JsonProperty("traits")]
		public string[] Traits;
		[LabelText("NPC类型")]
		[JsonProperty("npcType")]
		public SolriDor.NpcType NpcType;
		[LabelText("居住地")]
		[JsonProperty("homeLocation")]
		public string HomeLocation;
		[LabelText("作息表ID")]
		[JsonProperty("schedul")]
		public int Schedul;
		[LabelText("身份")]
		[JsonProperty("npcSocialClass")]
		public SolriDor.NpcSocialClass NpcSocialClass;
		[LabelText("旧喜好物,此列先备用,之后可以移除")]
		[JsonProperty("fondItem")]
		public SolriDor.ItemType[] FondItem;
		[LabelText("喜好物标签")]
		[JsonProperty("fongItemTags")]
		public KeyWithValues[] FongItemTags;

		[LabelText("初始持有金")]
		[JsonProperty("moneyR")]
		public int[] MoneyR;
		/// <summary>
		/// "Items", "ItemsDropOnKill" and "StealPool" are capitalised keys, unlike the camelCase
		/// ones around them; edit them only together with the data files.
		/// </summary>
		[LabelText("初始持有物")]
		[JsonProperty("Items")]
		public KeyWithValues[] Items;
		[LabelText("击杀必掉物")]
		[JsonProperty("ItemsDropOnKill")]
		public KeyWithValues[] ItemsDropOnKill;
		[LabelText("暗取池")]
		[JsonProperty("StealPool")]
		public KeyWithValues[] StealPool;
		[LabelText("战斗策略")]
		[JsonProperty("battleTactics")]
		public SolriDor.NpcBattleTactics BattleTactics;
		[LabelText("进阶战斗策略")]
		[JsonProperty("advancedBattleTactics")]
		public string AdvancedBattleTactics;
		[LabelText("角色特殊交互模板")]
		[JsonProperty("interactiveGraph")]
		public string InteractiveGraph;
		[LabelText("角色对白模板")]
		[JsonProperty("InteractiveTalkingTempletes")]
		public string[] InteractiveTalkingTempletes;
		[LabelText("弱对白库")]
		[JsonProperty("mumbleTalkingLibs")]
		public string[] MumbleTalkingLibs;
		[LabelText("职业关联称谓模板")]
		[JsonProperty("JobTalkingTempletes")]
		public string[] JobTalkingTempletes;
		[LabelText("角色基础互动项")]
		[JsonProperty("basicInteractiveStates")]
		public string[] BasicInteractiveStates;
		[LabelText("战斗容忍值")]
		[JsonProperty("battleTolerance")]
		public int BattleTolerance;
		[LabelText("视野")]
		[JsonProperty("viewOfSight")]
		public string ViewOfSight;
		[LabelText("发现值")]
		[JsonProperty("perceptionThreshold")]
		public int PerceptionThreshold;
		[LabelText("战区扩展能力")]
		[JsonProperty("battleZoneExpand")]
		public  bool BattleZoneExpand;
		[LabelText("初始玩家关系")]
		[JsonProperty("relationWithPlayer")]
		public int RelationWithPlayer;
		
		[LabelText("友好度事件阈值")]
		[JsonProperty("relationThesholdByStory")]
		public KeyWithValues[] RelationThesholdByStory;
		[LabelText("传授的技能经验")]
		[JsonProperty("teachAbilityExp")]
		public KeyWithValues TeachAbilityExp;
		[LabelText("自带buff")]
		[JsonProperty("buffsWhenInited")]
		public string[] BuffsWhenInited;
		[LabelText("野生状态下的buff")]
		[JsonProperty("buffsAsNpc")]
		public string[] BuffsAsNpc;
		[LabelText("武功成长池ID")]
		[JsonProperty("GrowSkillPot")]
		public int GrowSkillPot;
		[LabelText("等级成长上限")]
		[JsonProperty("GrowMaxLv")]
		public int GrowMaxLv;
		[LabelText("资质点加点策略")]
		[JsonProperty("zzPointAlloc")]
		public string[] ZzPointAlloc;
		[LabelText("资质点获取级别")]
		[JsonProperty("zzPointForLevels")]
		public int ZzPointForLevels;
		/// <summary>
		/// This is a List while its neighbours are arrays, so code can add to it at run time.
		/// Newtonsoft fills either form from a JSON array, and a missing key leaves it null.
		/// </summary>
		[LabelText("武道点加点策略")]
		[JsonProperty("jmPointAlloc")]
		public List<string> JmPointAlloc;
		[LabelText("比武奖励")]
		[JsonProperty("duelAwards")]
		public int[] DuelAwards;
		/// <summary>
		/// Has no JsonProperty and no label. CharacterPoolDataScriptObject.OnPostAllDataGenerated
		/// sets it from the string hash of this record's JSON serialization, so any change to a
		/// serialized field changes it. It stays 0 until that pass runs, and records added only
		/// through AddData never get one.
		/// </summary>
		public int Hash;
	}
}
