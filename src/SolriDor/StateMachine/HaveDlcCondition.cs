/*
 * Condition node naming one DLC via installDLC, plus a Negate flag. A static hook does the DLC
 * check itself, and CheckAllConnectNode returns false while that hook is unassigned.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveDlcCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(HaveDlcCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [LabelText(""), EnumToggleButtons]
        public InstallDLC installDLC = InstallDLC.None;
        [LabelText("取反"),LabelWidth(26)]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要安装DLC";
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            // If the hook rejects this node, the base check over linked nodes is skipped entirely.
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }
     
     
    }
}
