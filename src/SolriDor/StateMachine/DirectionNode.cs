using System;
using GamePlugins.InspectorEnhance;
using GameData;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 设置NPC朝向 
	[Serializable]
	public class DirectionNode : NpcSelectionBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(DirectionNode self);

		[LabelText(text: "方向"), ShowIf("@AutoLookTo == false")]
		public TileDirection direction;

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

		[ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnNpcIDChanged")]
		public int NpcID = 0;

		[ShowInInspector, NonSerialized, EnableIf("@false")]
		[ShowIf("@mode==SelectionMode.ID")]
		[LabelText("")]
		private string NpcName = "";

		[ShowIf("@mode==SelectionMode.Team")]
		[LabelText("队中位置")]
		public int Index = 0;
		
		[LabelText("朝向指定人物")]
		public bool AutoLookTo = false;
		[LabelText(""), ShowIf("@AutoLookTo == true"),EnumToggleButtons]
		public NpcSelectionBaseNode.SelectionMode targetMode = SelectionMode.ID;

		[LabelText("目标ID"), ShowIf("@AutoLookTo == true && targetMode == SelectionMode.ID")]
		public int TargetNpcID = 0;
		
		[LabelText("队中位置")]
		[ShowIf("@AutoLookTo == true && targetMode==SelectionMode.Team")]
		public int TargetIndex = 0;
		
		[LabelText("是否坚守")]
		[ShowIf("@(mode==SelectionMode.ID && NpcID != 0) || (mode==SelectionMode.Team && Index != 0)")]
		public bool stick = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "朝向";
			OnNpcIDChanged();
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
			base.OnPlay();
		}

		public override void Skip()
		{
			OnPlay();
		}

	}
}
