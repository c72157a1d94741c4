/*
 * Defines a condition node that names a building save point by SaveID and has a Negate flag. Any
 * decision is made by the static CheckAllConnectNodeAction handler, since this class adds no
 * CheckExtra override of its own.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 检查建筑被破坏条件
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckBuildingBrokenCondition : ConditionNode
    {
        protected override void Init()
        {
            // Sets the default title only when the node has no name, so a custom title survives.
            if (name.Length <= 0) name = "当建筑(当前地图)被毁";
        }

        [GamePlugins.InspectorEnhance.LabelText("建筑存档点")]
        public int SaveID = 0;

        [GamePlugins.InspectorEnhance.LabelText("取反")]
        public bool Negate = false;

        public delegate bool CHECKALLCONNECTNODE(CheckBuildingBrokenCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// With no registered handler, or a handler that rejects this node, the check fails.
        /// Otherwise the base class walks the connected nodes with the same io and line.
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
