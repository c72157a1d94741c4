/*
 * Condition node storing a currency type, an amount and a Negate flag for a money requirement. A
 * static hook does the comparison. CheckAllConnectNode returns false until that hook is set, then
 * runs the base check only if the hook returns true.
 */
using System.Collections.Generic;
using GameData;
using GameEnum;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveMoneyCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(HaveMoneyCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [LabelText("类型")]
        public CurrencyType type = CurrencyType.Coin;
        /// <summary>
        /// The amount is stored as is, with no bound checked here.
        /// </summary>
        [LabelText("数量")]
        public int Num = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要玩家达到货币";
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
