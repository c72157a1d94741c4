using System;

using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	[Serializable]
	public class MapBuildingHpNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapBuildingHpNode self);
		
		[LabelText(text:"家具(存档点)")]
		public int buildingSaveID = 0;

		[LabelText(text: "是否破坏"), LabelWidth(52), HorizontalGroup(64)]
		public bool broken = true;
		[LabelText(text: "带特效"), LabelWidth(38), HorizontalGroup]
		public bool aniEnable = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "破坏/修复家具";
			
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
