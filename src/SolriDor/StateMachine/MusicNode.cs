using System;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	[Serializable]
	public class MusicNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MusicNode self);
		public enum COMMAND
		{
			[LabelText(text:"播放")]Play,
			[LabelText(text:"停止")]Stop
		}

		[LabelText(text:"指令")]
		public COMMAND command;
		
		[LabelText(text:"音乐名"), ShowIf("@command == COMMAND.Play")]
		public string path;
		
		
		[LabelText(text:"恢复默认音乐"), ShowIf("@command == COMMAND.Stop")]
		public bool autoPlayMapDefault = true;
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "音乐";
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
