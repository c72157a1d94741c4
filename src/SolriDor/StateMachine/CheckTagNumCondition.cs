/*
 * Defines a condition node that names a variable by TagName and compares it with Num using
 * compareType. The inspector label of compareType is produced by SwapMathChar. The node holds
 * settings only. CheckExtraAction decides CheckExtra and passes when unset, while
 * CheckAllConnectNodeAction must be set and approve the node before the base connected-node check
 * runs. This class offers no comparison helper, so handlers apply compareType themselves.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 检查自定变量
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckTagNumCondition : ConditionNode
    {
        protected override void Init()
        {
            // The default title is used only when the node has no name yet.
            if (name.Length <= 0) name = "判断自定义变量";
        }
        [GamePlugins.InspectorEnhance.LabelText("变量名")]
        [GamePlugins.InspectorEnhance.LabelWidth(38)]
        public string TagName;

        public delegate bool CHECKEXTRA(CheckTagNumCondition self, object[] extra);

        /// <summary>
        /// One static handler serves every node of this class. When it is null, CheckExtra passes.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        public enum CompareType
        {
            [GamePlugins.InspectorEnhance.LabelText(">")]
            more,
            [GamePlugins.InspectorEnhance.LabelText(">=")]
            more_or_equal,
            [GamePlugins.InspectorEnhance.LabelText("<")]
            less,
            [GamePlugins.InspectorEnhance.LabelText("<=")]
            less_or_equal,
            [GamePlugins.InspectorEnhance.LabelText("=")]
            equal,
        }

        /// <summary>
        /// The label is an @ expression that calls SwapMathChar, so the field is labelled with the
        /// symbol of its own current value.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("@SwapMathChar()")]
        [GamePlugins.InspectorEnhance.HorizontalGroup(LabelWidth = 20)]
        public CompareType compareType = CompareType.more;

        /// <summary>
        /// Maps each of the five comparisons to its symbol for that label. An undefined enum value
        /// gives an empty string.
        /// </summary>
        string SwapMathChar()
        {
            switch (compareType)
            {
                case CompareType.less:
                    return "<";
                case CompareType.less_or_equal:
                    return "<=";
                case CompareType.more:
                    return ">";
                case CompareType.more_or_equal:
                    return ">=";
                case CompareType.equal:
                    return "=";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Comparison target paired with compareType. Example: with more_or_equal and Num 3, a
        /// variable value of 3 or more meets the condition as configured.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("值")]
        [GamePlugins.InspectorEnhance.HorizontalGroup()]
        public int Num = 0;

        /// <summary>
        /// Passes when no handler is registered. Otherwise it returns whatever the handler decides
        /// for this node and extra.
        /// </summary>
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CheckTagNumCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails when no handler is set or the handler rejects the node. Only an approved node
        /// reaches the base class's check of connected nodes.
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
