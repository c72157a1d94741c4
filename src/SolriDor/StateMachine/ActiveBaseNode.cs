/*
 * Base for play nodes that form a chain through the runtime link nextLinkNode, with runtime flags
 * Complated and Running that are not serialized. By default OnPlay and Skip go straight to
 * OnComplated, which raises the static BaseOnComplatedAction hook with the node. Subclasses raise
 * their own hooks first and then call the base. IsComplatedLinks follows FindNext from this node
 * and reports whether every node on the chain is complete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XNode;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{

	[Serializable]
	[NodeTint(30, 90, 120)]
	[NodeWidth(240)]
public class ActiveBaseNode : Node ,INodeOnOpen
    {
		/// <summary>
		/// Not serialized, so it is null after loading until runtime code sets it; FindNext returns
		/// it and IsComplatedLinks follows it.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public ActiveBaseNode nextLinkNode;
		/// <summary>
		/// 说明 这是是动画节点组的运行状态数据
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public bool Complated= false;
		[NonSerialized]
		[HideInInspector]
		public bool Running = false;
		/// <summary>
		/// The delay is editable in the inspector only while UseDelay returns true, so a subclass
		/// can lock it by overriding UseDelay.
		/// </summary>
		[EnableIf("@UseDelay()")]
		[LabelText("延时启动(秒)")]
		[PropertyOrder(-100)]
		public float delaySecond = 0;

		[HideInInspector]
		public List<ActiveBaseNode> ConnectNodes = new List<ActiveBaseNode>();
        /// <summary>
        /// Every port yields null, so these nodes pass no data values through their ports.
        /// </summary>
        public override object GetValue(NodePort port)
		{
			return null;
		}
		
		public virtual void OnOpen()
		{
			Init();
		}
		//后挂链接节点
		public ActiveBaseNode FindNext()
		{
			return nextLinkNode;
		}

		/// <summary>
		/// 是否启用延时
		/// </summary>
		/// <returns></returns>
		protected virtual bool UseDelay()
        {
			return true;
		}

		/// <summary>
		/// 节点开始播放
		/// </summary>
		public virtual void OnPlay()
		{
			OnComplated();
		}

		/// <summary>
		/// 节点完成的主逻辑
		/// </summary>
		public virtual void OnComplated()
		{
			// The hook is static and shared by every node type, and a null hook makes completion
			// do nothing here; this method does not set Complated itself.
			BaseOnComplatedAction?.Invoke(this);
		}

		public delegate void BASEONCOMPLATED(ActiveBaseNode self);
		public static BASEONCOMPLATED BaseOnComplatedAction = null;
		public    bool IsComplatedLinks()
		{
			// The walk stops at the first incomplete node. Example: with A→B→C where B is
			// incomplete, it returns false without checking C.
			for (ActiveBaseNode temp = this; temp != null; temp = temp.FindNext())
			{
				if (temp.IsComplated() == false)
				{
					return false;
				}
			}
			return true;
		}
		public bool IsComplated()
        {
			return Complated;
        }
		public  bool IsRunning()
        {
			return Running;
        }
		public  void Clear()
        {
			// Resets only Complated; Running is left as it was.
			Complated = false;
		}
        /// <summary>
        /// 在正常情况下 是用来解决 运行时预览 的
        /// 但是如果是全屏的节点 例如  BackgroundActive 这时候就需要手动调用一次 OnComplated 来运行逻辑
        /// </summary>
        public virtual void Skip()
        {
			OnComplated();
		}
    }
}
