using System;
using UnityEngine;
using GamePlugins.InspectorEnhance;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{

	[Serializable]
	public class GameEngingUINode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null; // 播放行为
		public delegate void ONPLAY(GameEngingUINode self);
		
		public static ONCOMPLATED OnComplatedAction = null; // 完成行为
		public delegate void ONCOMPLATED(GameEngingUINode self);
		
		public static SKIP SkipAction = null;
		public delegate void SKIP(GameEngingUINode self);
		
		[TableList,LabelText(text:"背景图")]
		public PicTime[] PicList;
		[TableList,LabelText(text:"文本")]
		public TextTime[] TextList;
		[NonSerialized, HideInInspector]
		public int TimeID = -1;

		[LabelText("通关"), LabelWidth(26)]
		public bool clearStage = false;
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "游戏结局";
			
		}
		[Serializable]
		public class PicTime
		{
			[LabelText(""), VerticalGroup("资源名"),TableColumnWidth(100, true)]
			public string id;
			[LabelText(""), VerticalGroup("时长(秒)")]
			public float time;
		}
		
		[Serializable]
		public class TextTime
		{
			[LabelText(""), VerticalGroup("本地化剧情key"),TableColumnWidth(100, true)]
			public string key;
			[LabelText(""), VerticalGroup("时长(秒)")]
			public float time;
		}
		
		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
		}
		public override void OnComplated() {
			OnComplatedAction?.Invoke(this);
			base.OnComplated();
		}

		public override void Skip()
		{
			SkipAction?.Invoke(this);
		}

	}
}
