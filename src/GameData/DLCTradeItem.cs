/*
 * Describes one trade offer: the trader it belongs to, what is sold as currency or as an item, the
 * price as currency or as an item, the stock count and an unlock requirement. Each value is read
 * from JSON under its JsonProperty key. The four sell and cost fields each hold a single
 * KeyWithValues, and GetCurrentData returns the DLCTradeItemScriptObject table.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class DLCTradeItem : GameData.BaseDataStorageClass {
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("关联商人") ]
	[ JsonProperty("trader") ]
	public string Trader;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("出售物（货币）") ]
	[ JsonProperty("sellCurrency") ]
	public KeyWithValues SellCurrency;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("出售物（物品）") ]
	[ JsonProperty("sellItem") ]
	public KeyWithValues SellItem;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("价格（货币）") ]
	[ JsonProperty("costCurrency") ]
	public KeyWithValues CostCurrency;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("价格（物品）") ]
	[ JsonProperty("costItem") ]
	public KeyWithValues CostItem;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("库存") ]
	[ JsonProperty("stock") ]
	public int Stock;
	
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("解锁需求") ]
	[ JsonProperty("unlockReq") ]
	public string UnlockReq;

	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<DLCTradeItemScriptObject>();
	}
}
}
