/*
 * Models a condition node for interacting with an NPC, either one chosen by ID or the prisoner
 * case flagged by isPrisoner, with options for auto-triggering and for showing a bubble. The node
 * only stores these settings for the inspector and for two static hooks that decide the outcome.
 * CheckExtra passes when no hook is set, and CheckAllConnectNode fails when no hook is set.
 */
using System;
using UnityEngine;
using XNode;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class TalkToNpcCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(TalkToNpcCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(TalkToNpcCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "当与Npc交互";
            }
            OnPartnerIDChanged();
        }
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }


        #region --变量--

        /// <summary>
        /// While true, the inspector hides partnerName, partnerID and autoCallFunc; their saved
        /// values remain and still reach the hooks.
        /// </summary>
        [LabelText("要犯")]
        public bool isPrisoner = false;

        [NonSerialized, ShowInInspector, LabelText("")]
        [ShowIf("@isPrisoner == false", true)]
        [OnValueChanged("OnPartnerNameChanged", false)]
        private string partnerName = "";

        [LabelText("NPC ID")]
        [ShowIf("@isPrisoner == false", true)]
        [OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;

        /// <summary>
        /// autoCallFunc and needShowBubble share one horizontal row with 52-wide labels; when
        /// isPrisoner hides autoCallFunc, needShowBubble stays visible because it has no ShowIf.
        /// </summary>
        [LabelText("自动触发")]
        [ShowIf("@isPrisoner == false", true)]
        [HorizontalGroup]
        [LabelWidth(52)]
        public bool autoCallFunc = false;

        [LabelText("显示气泡")]
        [HorizontalGroup]
        [LabelWidth(52)]
        public bool needShowBubble = true;

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        #endregion
    }
}
