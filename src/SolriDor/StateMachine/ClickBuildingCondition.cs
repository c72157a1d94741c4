/*
 * Defines a condition node that stores a tagID string for matching an interactable that is
 * clicked. The matching itself belongs to the static handlers. CheckExtra passes while
 * CheckExtraAction is null, but CheckAllConnectNode fails until CheckAllConnectNodeAction is
 * registered and approves the node, and only then runs the base connected-node check.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 当点击建筑条件
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class ClickBuildingCondition : ConditionNode
    {
        protected override void Init()
        {
            // Sets the default title only for an unnamed node.
            if (name.Length <= 0) name = "当点击交互物";
        }

        [GamePlugins.InspectorEnhance.LabelText("标记")]
        public string tagID = "";

        public delegate bool CHECKEXTRA(ClickBuildingCondition self, object[] extra);

        /// <summary>
        /// Static and shared across all nodes of this class. When it is null, CheckExtra returns
        /// true.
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

        public delegate bool CHECKALLCONNECTNODE(ClickBuildingCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Returns false with no handler or a rejecting one. Otherwise the base class's
        /// connected-node result is returned.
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
