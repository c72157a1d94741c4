using System;

using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	// 显隐头顶人名 
	[Serializable]
	public class NpcHeadNameNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(NpcHeadNameNode self);
		public enum COMMAND
		{
			Show,
			Hide
		}
		[LabelText(text: "显隐")]
		public COMMAND command;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "显隐头顶人名";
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
