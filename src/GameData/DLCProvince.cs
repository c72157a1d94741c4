/*
 * Describes one province tile: its size level, the battlefield map, six per-resource incomes and a
 * town icon. Values are read from JSON under the lower-camel-case keys given by JsonProperty.
 * GetCurrentData points to the DLCProvinceScriptObject table for these rows.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class DLCProvince : GameData.BaseDataStorageClass {
	/// <summary>
	/// The JSON key is size while the field is Size. New rows added by PathchData are read through
	/// these same JsonProperty names.
	/// </summary>
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("地块级别") ]
	[ JsonProperty("size") ]
	public int Size;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("战场地图") ]
	[ JsonProperty("battleField") ]
	public string BattleField;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出钱") ]
	[ JsonProperty("incomeCoin") ]
	public int IncomeCoin;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出贡献点") ]
	[ JsonProperty("incomeTribute") ]
	public int IncomeTribute;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出粮食") ]
	[ JsonProperty("incomeFood") ]
	public int IncomeFood;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出矿物") ]
	[ JsonProperty("incomeMine") ]
	public int IncomeMine;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出药材") ]
	[ JsonProperty("incomeDrug") ]
	public int IncomeDrug;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("产出木材") ]
	[ JsonProperty("incomeWood") ]
	public int IncomeWood;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("城镇图标") ]
	[ JsonProperty("icon") ]
	public string Icon;

	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<DLCProvinceScriptObject>();
	}
}
}
