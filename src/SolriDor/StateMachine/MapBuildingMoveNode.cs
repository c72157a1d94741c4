using System;
using DG.Tweening;
using UnityEngine;
using GamePlugins.InspectorEnhance;

#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	// 移动后隐藏家具 
	[Serializable]
	public class MapBuildingMoveNode : ActiveBaseNode
	{
		[NonSerialized,HideInInspector]
		public Tween tagTween;
		[LabelText(text:"曲线"), LabelWidth(26)]
		[HorizontalGroup(layoutWidth:0)]
		public AnimationCurve animCurve;
		
		
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapBuildingMoveNode self, bool skip);
		[LabelText(text:"家具(存档点)")]
		public int buildingSaveID = 0;
		

		[LabelText(text:"目标点")]
		public Vector2Int targetCell = Vector2Int.zero;
		[LabelText(text:"用时(秒)"),LabelWidth(46),HorizontalGroup(80)]
		public float useTime = 0;
		

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "移动后隐藏家具";
		}
		
		
		
		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this, false);
		}

		public override void Skip()
		{
			OnPlayAction?.Invoke(this, true);
		}
	}
}
