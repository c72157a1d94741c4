/*
 * Condition node storing an event key and a Negate flag, evaluated only through a static delegate
 * that outside code sets. The node fails when no delegate is set, and otherwise needs both the
 * delegate and the base connected-node check to pass.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    public class HaveStoryFinishCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要完成指定事件";
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Failing rather than passing when unset keeps the graph from advancing before a
            // handler exists.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKALLCONNECTNODE(HaveStoryFinishCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [LabelText("事件ID")] public string Key = "";

        /// <summary>
        /// Not applied here; the handler receives the node and can read it.
        /// </summary>
        [LabelText("取反")] public bool Negate = false;
    }
}
