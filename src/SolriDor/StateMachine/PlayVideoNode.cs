/*
 * Defines a graph node that carries a video file name; activation passes the node to the static
 * OnActiveAction handler and returns the base result without continuing itself.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine
{
	/// <summary>
	/// 播放视频
	/// </summary>
	[Serializable]
	public class PlayVideoNode : HappenBaseNode
	{
		public delegate void ONACTIVE(PlayVideoNode self);
		public static ONACTIVE OnActiveAction;
		[Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
		public DialogNodePort InPort;
		[Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict),LabelText("")]
		public DialogNodePort OutPort;
		[LabelText("文件名")]
		public string path = "";

		protected override void Init()
		{
			if (name.Length <= 0) name = "播放视频";
		}

		public override Node OnActive()
		{
			OnActiveAction?.Invoke(this);
			return base.OnActive();
		}
	}
}
