/*
 * Describes one trader: a portrait, a stay-turn count and a leave-turn count, per the labels, and
 * an unlock requirement string. GetCurrentData returns the DLCTraderScriptObject table.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class DLCTrader : GameData.BaseDataStorageClass {
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("立绘") ]
	[ JsonProperty("portrait") ]
	public string Portrait;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("停留回合") ]
	[ JsonProperty("stayTurns") ]
	public int StayTurns;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("离开回合") ]
	[ JsonProperty("leaveTurns") ]
	public int LeaveTurns;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("解锁需求") ]
	[ JsonProperty("unlockReq") ]
	public string UnlockReq;

	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<DLCTraderScriptObject>();
	}
}
}
