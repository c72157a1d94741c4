using System;

using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 灯的开关 
	[Serializable]
	public class MapLightSwitchNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapLightSwitchNode self);
		
		[LabelText(text:"开关(存档点)")]
		public int buildingSaveID = 0;
		[LabelText(text:"打开")]
		public bool isOn = true;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "灯的打开/关闭";
			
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
