using System;

using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	[Serializable]
	public class MapDoorNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapDoorNode self);
		

		[LabelText(text:"门(存档点)")]
		public int buildingSaveID = 0;

		[LabelText(text: "是否开门"), LabelWidth(50), HorizontalGroup]
		public bool isOn = true;
		
		[LabelText(text: "锁定"), LabelWidth(26), HorizontalGroup]
		public bool isForceLock = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "门的打开/关闭";
			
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
