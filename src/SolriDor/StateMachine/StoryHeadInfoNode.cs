/*
 * Head node of a story graph in the xNode editor. It holds the task line type and the text keys
 * for the event, and its startPort output begins the chain. Other nodes read this node's
 * taskLineType through the graph's headnode to switch their own ports and labels. Each key field
 * has a NonSerialized preview string that Init fills and an OnValueChanged hook refills on edit,
 * both through the inherited GetString. ShowIf expressions hide fields by type but never reset
 * them, so hidden values stay stored.
 */
using System;
using UnityEngine;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [Node.NodeTint(100, 70, 70)]
    [Node.NodeWidth(200)]
    public class StoryHeadInfoNode : StoryDefaultNode
    {
        /// <summary>
        /// Previews are NonSerialized and read-only (DisableIf true), so they are rebuilt rather
        /// than saved; Tip previews Key, Tip1 previews Key1, HunterAimTip previews HunterAimKey and
        /// Tip2 previews Key2.
        /// </summary>
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [MultiLineProperty(2)]
        [DisableIf("@true")]
        [ShowIf("@isToNode",true)]
        string Tip;
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [MultiLineProperty(2)]
        [DisableIf("@true")]
        [ShowIf("@isToNode",true)]
        string Tip1;
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [MultiLineProperty(2)]
        [DisableIf("@true")]
        [ShowIf("@isToNode && taskLineType == TaskLineType.Hunter",true)]
        string HunterAimTip;
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [MultiLineProperty(2)]
        [DisableIf("@true")]
        string Tip2;
        
        
        /// <summary>
        /// StoryOpenNode and StoryStartPlayNode read this value from the head to pick which ports
        /// and labels they show.
        /// </summary>
        public enum TaskLineType
        {
            [LabelText("主线")]
            Main,
            [LabelText("支线")]
            Branch,
            [LabelText("悬赏")]
            Hunter,
            [LabelText("马车")]
            Cab,
        }
        public enum CabType
        {
            [LabelText("普通事件")]
            Default,
            [LabelText("日志事件")]
            Log,
        }
        [LabelText("类型")]
        public TaskLineType taskLineType = TaskLineType.Main;
        /// <summary>
        /// Hidden for Hunter and Cab heads but still stored; its value keeps controlling Key, Key1
        /// and HunterAimKey, so a Hunter head with isToNode false hides all three.
        /// </summary>
        [HorizontalGroup(gap:0)]
        [LabelText("写入记事本")]
        [LabelWidth(62)]
        [ShowIf("@(taskLineType != TaskLineType.Hunter && taskLineType != TaskLineType.Cab)",true)]
        public bool isToNode = true;
        [HorizontalGroup(gap:0)]
        [LabelText("自动写入")]
        [LabelWidth(50)]
        [ShowIf("@isToNode && (taskLineType != TaskLineType.Hunter && taskLineType != TaskLineType.Cab)")]
        public bool isAutoAddNote = true;
        
        /// <summary>
        /// Its label comes from GetKeyLabel, so it follows taskLineType; editing it reruns
        /// OnChangeKey to refresh Tip.
        /// </summary>
        [LabelText("@GetKeyLabel()")]
        [OnValueChanged("OnChangeKey",false)]
        [ShowIf("@isToNode", true)]
        public string Key = "";
        
        [LabelText("@GetKey1Label()")]
        [OnValueChanged("OnChangeKey1",false)]
        [ShowIf("@isToNode", true)]
        public string Key1 = "";

        [LabelText("悬赏目标")]
        [OnValueChanged("OnChangeHunterAimKey",false)]
        [ShowIf("@isToNode && taskLineType == TaskLineType.Hunter",true)]
        public string HunterAimKey = "";
        
        [ShowInInspector]
        [ShowIf("@taskLineType == TaskLineType.Cab")]
        [LabelText("随机机制")]
        public CabType cabType = CabType.Default;
        
        [LabelText("江湖简讯")]
        [OnValueChanged("OnChangeKey2",false)]
        public string Key2 = "";

        /// <summary>
        /// OnChangeTitleKey resets an empty topic key to Talking_default; this field, its preview
        /// and the red dot are hidden for Cab heads.
        /// </summary>
        [HorizontalGroup("TalkTitle",120)]
        [LabelText("话题")]
        [LabelWidth(26)]
        [OnValueChanged("OnChangeTitleKey",false)]
        [ShowIf("@taskLineType != TaskLineType.Cab",true)]
        public string interactiveTitleKey = "Talking_default";
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [DisableIf("@true")]
        [ShowIf("@taskLineType != TaskLineType.Cab",true)]
        public string interactiveTitleTip = "";
        [HorizontalGroup("TalkTitle")]
        [LabelText("红点")]
        [LabelWidth(26)]
        [ShowIf("@taskLineType != TaskLineType.Cab",true)]
        public bool redDot = true;
        
        /// <summary>
        /// Carries no data, since GetValue returns null. Override keeps at most one connection, and
        /// Strict lets only a StoryHeadAloneNodePort input such as StoryOpenNode.enter attach.
        /// </summary>
        [Output(backingValue = ShowBackingValue.Never, connectionType = ConnectionType.Override,typeConstraint = TypeConstraint.Strict)]
        [LabelText("")]
        public StoryHeadAloneNodePort startPort;

        string GetKeyLabel()
        {
            if(taskLineType == TaskLineType.Hunter)
            {
                return "悬赏标题";
            }
            else
                return "事件名称";
        }

        string GetKey1Label()
        {
            if (taskLineType == TaskLineType.Hunter)
            {
                return "悬赏简介";
            }
            else
                return "事件简介";
        }
        /// <summary>
        /// Gives the node a default name only when it has none, resolves every preview, then calls
        /// base.Init last.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0) name = "事件头";
            OnChangeKey();
            OnChangeKey1();
            OnChangeKey2();
            OnChangeHunterAimKey();
            OnChangeTitleKey();
            base.Init();

        }

        void OnChangeKey()
        {
            Tip = GetString(Key);
        }
        void OnChangeKey1()
        {
            Tip1 = GetString(Key1);
        }
        void OnChangeHunterAimKey()
        {
            HunterAimTip = GetString(HunterAimKey);
        }
        void OnChangeKey2()
        {
            Tip2 = GetString(Key2);
        }
        /// <summary>
        /// Restores the default key before lookup, so the topic never resolves from an empty key;
        /// e.g. clearing the field yields Talking_default and its text.
        /// </summary>
        void OnChangeTitleKey()
        {
            if (interactiveTitleKey == "")
            {
                interactiveTitleKey = "Talking_default";
            }
            interactiveTitleTip = GetString(interactiveTitleKey);
        }

		/// <summary>
		/// Every port of this node yields null as its value.
		/// </summary>
		public override object GetValue(NodePort port)
        {
            return null;
        }
    }
}
