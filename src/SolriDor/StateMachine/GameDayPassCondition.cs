/*
 * Condition node holding a day count and a Negate flag; a static hook does the comparison, and
 * CheckAllConnectNode returns false outright until that hook is assigned.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class GameDayPassCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(GameDayPassCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;
  
        [LabelText("达到天数")]
        public int num = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "判断生存天数";
        }
        
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            // The base traversal over connected nodes runs only after the hook accepts this node.
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }
     
    }
}
