/*
 * Defines a condition node that names a string Tag and can invert its result with Negate. Both
 * values are left for the static handlers to read. CheckExtra passes while no CheckExtraAction is
 * registered, whereas CheckAllConnectNode fails until CheckAllConnectNodeAction is set and
 * approves the node, after which the base connected-node check runs.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 检查自定义标记存在
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckStringCondition : ConditionNode
    {
        protected override void Init()
        {
            // Only an empty name receives the default title, so a custom title stays.
            if (name.Length <= 0)
                name = "判断存在标记";
        }
        [GamePlugins.InspectorEnhance.LabelText("取反")]
        [GamePlugins.InspectorEnhance.LabelWidth(26)]
        public bool Negate = false;
        /// <summary>
        /// Has no default, so a newly added node starts with a null Tag until it is edited.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelWidth(26)]
        public string Tag;

        public delegate bool CHECKEXTRA(CheckStringCondition self, object[] extra);

        /// <summary>
        /// Static, one handler for all nodes of this class. Null makes CheckExtra return true.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CheckStringCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Returns false unless a handler exists and approves this node. Only then does the base
        /// class check connected nodes.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            else if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }
    }
}
