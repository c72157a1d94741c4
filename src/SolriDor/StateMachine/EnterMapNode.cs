using System;
using UnityEngine;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	[Serializable]
	public class EnterMapNode : ActiveBaseNode
	{

		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(EnterMapNode self);
		
		public int mapID = 0;
		[LabelText(text: "坐标"),ShowIf("@IsWorldMapID() == false")]
		public Vector2Int pos = Vector2Int.zero;
		[LabelText(text: "更新大地图位置"),ShowIf("@IsWorldMapID()")]
		[HorizontalGroup(layoutWidth:100)]
		public bool moveWorldTag = false;
		[LabelText(text: "图标ID"),ShowIf("@IsWorldMapID() && moveWorldTag")]
		[LabelWidth(38), HorizontalGroup(layoutWidth: 0)]
		public int TagID = 0;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "玩家进入地图";
		}
		private bool IsWorldMapID()
		{
			return mapID >= CommonConst.WORLDMAP_DEFAULT_ID && mapID < 1100;
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
		}

		public override void Skip()
		{
			OnPlay();
		}

	}
}
