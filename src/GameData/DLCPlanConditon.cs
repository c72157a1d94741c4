/*
 * Describes one plan-condition row: six integer resource amounts and twenty-one string fields. The
 * amounts are coin, tribute, food, mine, drug and wood, per their labels. The labels number the
 * string fields 0 to 20, one per plan kind such as defence, healing, recruiting or alliance.
 * Values are filled from JSON under the JsonProperty names, and GetCurrentData leads back to the
 * DLCPlanConditonScriptObject table that indexes rows of this type.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class DLCPlanConditon : GameData.BaseDataStorageClass {
	/// <summary>
	/// The labels are inspector captions. The six ints use the same resource set as the six income
	/// fields of DLCProvince: money, tribute points, food, minerals, medicinal herbs and wood.
	/// </summary>
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("钱") ]
	[ JsonProperty("Coin") ]
	public int Coin;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("贡献点") ]
	[ JsonProperty("Tribute") ]
	public int Tribute;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("粮食") ]
	[ JsonProperty("Food") ]
	public int Food;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("矿物") ]
	[ JsonProperty("Mine") ]
	public int Mine;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("药材") ]
	[ JsonProperty("Drug") ]
	public int Drug;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("木材") ]
	[ JsonProperty("Wood") ]
	public int Wood;
	
	/// <summary>
	/// Unlike the resource amounts, each numbered field is a string, and this first label says that
	/// + and * are accepted in the value. Field names stay as spelled, for example Defance, and
	/// each JSON key is the same word as its field.
	/// </summary>
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("0防守(支持+和*)") ]
	[ JsonProperty("Defance") ]
	public string Defance;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("1疗伤") ]
	[ JsonProperty("Healing") ]
	public string Healing;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("2历练") ]
	[ JsonProperty("Exp") ]
	public string Exp;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("3恢复心情") ]
	[ JsonProperty("Mood") ]
	public string Mood;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("4进攻-失地") ]
	[ JsonProperty("AttackLost") ]
	public string AttackLost;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("5进攻-侵略") ]
	[ JsonProperty("AttackOther") ]
	public string AttackOther;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("6进攻-无主") ]
	[ JsonProperty("AttackNone") ]
	public string AttackNone;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("7晋升") ]
	[ JsonProperty("JobUp") ]
	public string JobUp;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("8研究") ]
	[ JsonProperty("Learn") ]
	public string Learn;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("9招募新人") ]
	[ JsonProperty("Recruit") ]
	public string Recruit;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("10分配特征") ]
	[ JsonProperty("Buff") ]
	public string Buff;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("11领悟武功") ]
	[ JsonProperty("Kungfu") ]
	public string Kungfu;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("12惠民") ]
	[ JsonProperty("Patrol") ]
	public string Patrol;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("13补给") ]
	[ JsonProperty("Supply") ]
	public string Supply;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("14升级科技") ]
	[ JsonProperty("Tech") ]
	public string Tech;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("15攻击-帮助盟友") ]
	[ JsonProperty("AttackAssist") ]
	public string AttackAssist;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("16结盟") ]
	[ JsonProperty("Alliance") ]
	public string Alliance;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("17议和") ]
	[ JsonProperty("Armistice") ]
	public string Armistice;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("18改变关系") ]
	[ JsonProperty("Relation") ]
	public string Relation;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("19更新装备") ]
	[ JsonProperty("UpdateEquip") ]
	public string UpdateEquip;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("20资源转换") ]
	[ JsonProperty("Exchange") ]
	public string Exchange;

	/// <summary>
	/// Returns the table obtained through BaseDataClass.GetGameData for
	/// DLCPlanConditonScriptObject, the table type that stores and indexes rows of this class.
	/// </summary>
	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<DLCPlanConditonScriptObject>();
	}
}
}
