using System;

using UnityEngine;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 特效动画 
	[Serializable]
	public class PlayEffectNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(PlayEffectNode self);
		
		// EffectName 特效名
		[LabelText(text:"特效名")]
		public string EffectName = "";

		[LabelText(text:"坐标")]
		public Vector2Int pos = Vector2Int.zero;
		
		[NonSerialized,HideInInspector]
		public GameObject effectObject = null;
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "特效动画";
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
		}

		public override void Skip()
		{
			if (effectObject != null)
			{
				UnityEngine.Object.Destroy(effectObject);
			}
			base.Skip();
		}

	}
}
