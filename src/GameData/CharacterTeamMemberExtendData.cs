/*
 * Defines one JSON-loaded record of team-membership settings, stored and indexed by
 * CharacterTeamMemberExtendDataScriptObject, which GetCurrentData returns. Each field's
 * JsonProperty names its data key, and any field whose key is absent stays at its default or null.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
namespace GameData
{
	public class CharacterTeamMemberExtendData: BaseDataStorageClass
	{
		public override  BaseDataClass GetCurrentData()
		{
			return  BaseDataClass.GetGameData<CharacterTeamMemberExtendDataScriptObject>();
		}
		[LabelText("入队需要关系值")]
		[JsonProperty("overrideRelation")]
		public int OverrideRelation;
		[LabelText("入队的额外属性需求")]
		[JsonProperty("joinTeamAddReq")]
		public KeyWithValues[] JoinTeamAddReq;
		[LabelText("首次入队奖励")]
		[JsonProperty("joinTeamBonus")]
		public KeyWithValues[] JoinTeamBonus;
		[LabelText("如果没有记录，离队后回到地图")]
		[JsonProperty("leaveTeamRtnMap")]
		public int LeaveTeamRtnMap;
		[LabelText("如果没有记录，离队后回到坐标")]
		[JsonProperty("leaveTeamRtnPos")]
		public KeyWithValues LeaveTeamRtnPos;
		[LabelText("品格倾向")]
		[JsonProperty("moralFondness")]
		public KeyWithValues[] MoralFondness;
		[LabelText("可以返回家园")]
		[JsonProperty("couldBackToFief")]
		public  bool CouldBackToFief;
	}
}
