/*
 * Condition node naming one NPC by partnerID, with the actual check done by static delegates that
 * outside code assigns. Init sets a default title when empty and refreshes the non-serialized
 * partnerName. CheckAllConnectNode fails outright without a handler, while CheckExtra passes
 * without one.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class HavePartnerCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要伙伴";
            OnPartnerIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            // A missing extra handler means no extra requirement, so the node is not blocked here.
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Both the handler and the base check must pass; a missing handler counts as failure.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(HavePartnerCondition self, object[] extra);

        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(HavePartnerCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Display-only field that is not saved; editing it routes through OnPartnerIDChanged and
        /// gets overwritten.
        /// </summary>
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }

        [LabelText("NPC ID ")] [OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// Read only by whatever handler evaluates the node.
        /// </summary>
        [LabelText("取反")] public bool Negate = false;
    }
}
