using System;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 吓走鸟群 
	[Serializable]
	public class FlockScareNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(FlockScareNode self);
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "吓走鸟群";
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
			base.OnPlay();
		}

	}
}
