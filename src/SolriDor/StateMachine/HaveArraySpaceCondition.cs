/*
 * Condition node storing a required number of free team slots plus a Negate flag. A static hook
 * does the check itself; without one, CheckAllConnectNode returns false before the base traversal
 * runs.
 */
using System.Collections.Generic;
using GameData;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveArraySpaceCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(HaveArraySpaceCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Stored as given; no lower bound is enforced here, so zero or negative values reach the
        /// hook unchanged.
        /// </summary>
        [LabelText("空闲数量")]
        public int Num = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "队伍有空闲位置";
        }


        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }
     
     
    }
}
