using System;
using UnityEngine;
using GameData;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	[Serializable]
	public class PlayActionNode : NpcSelectionBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public static SKIP SkipAction = null;
		public delegate void ONPLAY(PlayActionNode self);
		public delegate void SKIP(PlayActionNode self);
		
		[ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnNpcIDChanged")]
		public int NpcID = 0;

		[ShowInInspector, NonSerialized, EnableIf("@false")]
		[ShowIf("@mode==SelectionMode.ID")]
		[LabelText("")]
		public string NpcName = "";

		[ShowIf("@mode==SelectionMode.Team")]
		[LabelText("队中位置")]
		public int Index = 0;
		
		[LabelText("动作名"), LabelWidth(38), HorizontalGroup(layoutWidth:140)]
		public string AniName = "";

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "更换动作";
			OnNpcIDChanged();
		}

		private void OnNpcIDChanged()
		{
			if (Application.isEditor == false || Application.isPlaying)
				return;
			if (NpcID == 0)
				NpcName = "玩家";
			else
			{
				var data = BaseDataClass.GetGameData<CharacterPoolDataScriptObject>()?.GetData(NpcID);
				if (data != null)
				{
					// 非独特角色顺便显示
					if (data.IsUnique) NpcName = data.UName;
					else NpcName = data.UName + " (非独特NPC)";
				}
				else
					NpcName = $"没有找到{NpcID}";
			}
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
		}

		public override void Skip()
		{
			SkipAction?.Invoke(this);
		}

	}
}
