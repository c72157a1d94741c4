using UnityEngine;
using System;
using GameData;
using GamePlugins.InspectorEnhance;

#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	// 移动 
	[Serializable]
	public class MoveNode : NpcSelectionBaseNode
	{
		
		public static ONPLAY OnPlayAction = null;
		public static ONCOMPLATED OnComplatedAction = null; // 完成行为
		public delegate void ONCOMPLATED(MoveNode self);
		public delegate void ONPLAY(MoveNode self);
		public static SKIP SkipAction = null;
		public delegate void SKIP(MoveNode self);
		
		// pos 去往地图坐标
		[LabelText(text: "去往地图坐标")]
		public Vector2Int pos;
		[ShowInInspector, NonSerialized, EnableIf("@false")]
		[ShowIf("@mode==SelectionMode.ID")]
		[LabelText("")]
		private string NpcName = "";
		[ShowIf("@mode==SelectionMode.Team")]
		[LabelText("队中位置")]
		public int Index = 0;
		[LabelText("瞬移"),LabelWidth(26), HorizontalGroup(layoutWidth:0, MaxWidth = 40)]
		[OnValueChanged(nameof(OnQuickMoveChanged),false)]
		public bool QuickMove = false;
		private void OnQuickMoveChanged()
		{
			if (QuickMove)
			{
				QuickSpeed = false;
				IsDash = false;
			}
		}
		[LabelText("加速"),LabelWidth(26), HorizontalGroup(layoutWidth:0, MaxWidth = 40)]
		[OnValueChanged(nameof(OnQuickSpeedChanged),false)]
		public bool QuickSpeed = false;
		[NonSerialized,HideInInspector]
		public double oldSpeed = 0d;
		private void OnQuickSpeedChanged()
		{
			if (QuickSpeed)
			{
				QuickMove = false;
				IsDash = false;
			}
		}
		[LabelText("4倍"),LabelWidth(26), HorizontalGroup(layoutWidth:0, MaxWidth = 40), ShowIf("@QuickSpeed == true")]
		public bool QuickSpeedx4 = false;
		[LabelText("跑步"),LabelWidth(26), HorizontalGroup(layoutWidth:0), ShowIf("@NpcID == 0")]
		[OnValueChanged(nameof(OnDashChanged),false)]
		public bool IsDash = false;
		private void OnDashChanged()
		{
			if (IsDash)
			{
				QuickSpeed = false;
				QuickMove = false;
			}
		}

		[ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnNpcIDChanged")]
		public int NpcID = 0;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "移动";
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
					if(data.IsUnique) NpcName = data.UName;
					else NpcName = data.UName + " (非独特NPC)";
				}
				else
					NpcName = $"没有找到{NpcID}";
			}
		}

		public override void Skip()
		{
			SkipAction?.Invoke(this);
		}
		public override void OnComplated() {
			OnComplatedAction?.Invoke(this);
			base.OnComplated();
			
		}
		public Action<RoleEnum.EPathfindingResult> ActionMoveResult()
		{
			return OnMoveResult;
		}

		private void OnMoveResult(RoleEnum.EPathfindingResult result = RoleEnum.EPathfindingResult.Complete)
		{
			OnComplated();
		}
		public Action<RoleEnum.ERoleAction> ActionSitResult()
		{
			return OnSitResult;
		}

		private void OnSitResult(RoleEnum.ERoleAction result = RoleEnum.ERoleAction.Success)
		{
			OnComplated();
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
		}

	}
}
