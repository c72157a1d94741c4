using System;
using UnityEngine;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	// 杂物显隐 
	[Serializable]
	public class MapMiscItemVisibleNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(MapMiscItemVisibleNode self);
		
		
		[LabelText(text:"宝箱掉落的袋子")]
		public bool isBoxBag = false;
		[LabelText(text:"杂物(存档点)"),ShowIf("@isBoxBag == false")]
		public int miscSaveID = 0;
		[LabelText(text:"宝箱(存档点)"),ShowIf("@isBoxBag")]
		public int boxSaveID = 0;
		[LabelText(text:"是否显示")]
		public bool isShow = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "杂物显示/隐藏";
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
