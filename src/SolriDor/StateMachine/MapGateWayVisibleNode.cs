using System;
using UnityEngine;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 传送点显示/隐藏 
	[Serializable]
	public class MapGateWayVisibleNode : ActiveBaseNode
	{
		
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapGateWayVisibleNode self);
		
		[LabelText(text:"格子位置"),LabelWidth(50), EnableIf("@false"),
		 ShowIf("@showPos")]
		public Vector3Int pos = Vector3Int.zero;
		private bool showPos = true;

		[LabelText(text:"存档点"),OnValueChanged(nameof(OnSaveIDChanged), false)]
		public int SaveID = 0;
		private void OnSaveIDChanged()
		{
			if (SaveID > 0)
			{
				showPos = false;
			}
			else
			{
				showPos = true;
			}
		}
		

		[LabelText(text:"是否显示")]
		public bool isShow = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "传送点显示/隐藏";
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
