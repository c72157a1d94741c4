/*
 * Condition node holding only an event key, with the check itself supplied by a static delegate.
 * It fails whenever that delegate is missing, and otherwise requires the delegate and then the
 * base connected-node check to succeed.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    public class HaveStoryTimeOutCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要事件逾期";
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Same gate order as the other conditions: handler first, base check second.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKALLCONNECTNODE(HaveStoryTimeOutCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// This node has no Negate field, so it cannot be inverted the way most other conditions
        /// here can.
        /// </summary>
        [LabelText("事件ID")] public string Key = "";
    }
}
