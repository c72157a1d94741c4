/*
 * Defines a localized text record with Simplified Chinese, Traditional Chinese and English
 * strings; GetCurrentData returns the loaded LocDataScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;

#region 数据表格定义类
namespace GameData{
	public class LocData : BaseDataStorageClass
	{
		///<summary>
		///简体中文
		///</summary>
		[LabelText("简体中文")]
		[JsonProperty("SChinese")]	public string SChinese;
		///<summary>
		///繁体中文
		///</summary>
		[LabelText("繁体中文")]
		[JsonProperty("TChinese")]	public string TChinese;
		///<summary>
		///英文
		///</summary>
		[LabelText("英文")]
		[JsonProperty("English")]	public string English;
		public override BaseDataClass GetCurrentData()
		{
			return BaseDataClass.GetGameData<LocDataScriptObject>();

		}
	}
	#endregion
}
