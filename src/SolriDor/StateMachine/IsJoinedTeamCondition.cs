/*
 * Condition node naming one NPC by partnerID, with its tests supplied by two static delegates.
 * CheckExtra passes when its delegate is missing, while CheckAllConnectNode fails when its
 * delegate is missing and otherwise also needs the base connected-node check.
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
    public class IsJoinedTeamCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "判断NPC加入过队伍";
            OnPartnerIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            // No extra handler means no extra requirement.
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // The handler must exist and return true before the base check is reached.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(IsJoinedTeamCondition self, object[] extra);

        /// <summary>
        /// Static and shared by every IsJoinedTeamCondition, so it must handle any instance passed
        /// as self.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(IsJoinedTeamCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // The text does not depend on partnerID.
            partnerName = "转义功能未开放";
        }

        [LabelText("NPC ID")] [OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// Left to the handler, which receives this node.
        /// </summary>
        [LabelText("取反")] public bool Negate = false;
    }
}
