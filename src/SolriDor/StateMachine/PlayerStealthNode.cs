using System;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	//玩家切换潜行 
	[Serializable]
	public class PlayerStealthNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(PlayerStealthNode self);
		
		public enum Mode
		{
			[LabelText(text: "进入")]
			Enter = 0, // 进入潜行
			[LabelText(text: "退出")]
			Exit = 1, // 退出潜行
		}
		
		[LabelText(text:""), EnumToggleButtons]
		public Mode mode = Mode.Enter;
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "玩家切换潜行";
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
