/*
 * Defines a condition node that stores the BattleFinishResult to match for a battle result. It
 * adds no CheckExtra override. Its only logic is CheckAllConnectNode, which fails until the static
 * CheckAllConnectNodeAction is registered and approves the node, then defers to the base
 * connected-node check.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 检查战斗结果条件（非事件战斗）
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CommonBattleResultCondition : ConditionNode
    {

        [GamePlugins.InspectorEnhance.LabelText("战斗结果是")]
        public BattleFinishResult battleResult;

        protected override void Init()
        {
            // The default title is set only when the node has no name.
            if (name.Length <= 0) name = "判断非事件战斗结果";
        }

        public delegate bool CHECKALLCONNECTNODE(CommonBattleResultCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Returns false with no handler or a rejecting one. Otherwise the base class checks
        /// connected nodes with the same io and line.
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
