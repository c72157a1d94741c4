/*
 * Condition node that stores an event key and leaves its evaluation to one static delegate.
 * Without that delegate the node always fails; with it, a true result passes control to the base
 * connected-node check.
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
    public class HaveStoryCloseAfterOpenCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要指定事件获知后关闭";
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Null handler means the condition cannot be met.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKALLCONNECTNODE(HaveStoryCloseAfterOpenCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Empty by default, so an unedited node hands the handler an empty key.
        /// </summary>
        [LabelText("事件ID")] public string Key = "";
    }
}
