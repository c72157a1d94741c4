/*
 * Describes one tech entry: its costs, an icon, the buffs and kungfu granted to the faction, the
 * buffs that can be allocated, and the resources gained each turn. Values are read from JSON under
 * the JsonProperty keys. The list fields are arrays of KeyWithValues or of strings, and they stay
 * null when the JSON omits them.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class DLCTech : GameData.BaseDataStorageClass {
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("花费") ]
	[ JsonProperty("costs") ]
	public KeyWithValues[] Costs;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("图标") ]
	[ JsonProperty("icon") ]
	public string Icon;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("势力buff") ]
	[ JsonProperty("buffsForFaction") ]
	public string[] BuffsForFaction;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("解锁武功") ]
	[ JsonProperty("kungfusForFaction") ]
	public string[] KungfusForFaction;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("可分派buff") ]
	[ JsonProperty("allocatableBuffs") ]
	public KeyWithValues[] AllocatableBuffs;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("每回合资源获取") ]
	[ JsonProperty("resEachTurn") ]
	public KeyWithValues[] ResEachTurn;

	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<DLCTechScriptObject>();
	}
}
}
