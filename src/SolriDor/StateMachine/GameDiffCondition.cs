/*
 * Condition node holding a difficulty level, diff. One static hook handles the connection check,
 * and another refreshes editor display state when diff changes.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class GameDiffCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(GameDiffCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;
        public delegate void ONNPCIDCHANGED(GameDiffCondition self);
        public static ONNPCIDCHANGED OnNpcIDChangedAction;

    
        /// <summary>
        /// Not saved and shown disabled; the refresh hook receives the whole node, so it can write
        /// this field itself.
        /// </summary>
        [System.NonSerialized, LabelText(""),EnableIf("@false"),OnValueChanged(nameof(OnNpcNameChanged))]
        public string NpcName = "";
        /// <summary>
        /// Changing the level calls OnNpcIDChanged, which just passes the node to
        /// OnNpcIDChangedAction; with no hook assigned, nothing happens.
        /// </summary>
        [ OnValueChanged(nameof(OnNpcIDChanged)),LabelText("难度等级")]
        public int diff = 0;

        protected override void Init()
        {
            if (name.Length <= 0) name = "判断游戏难度";
            OnNpcIDChanged();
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
        
        private void OnNpcNameChanged()
        {
            OnNpcIDChanged();
        }
       
        private void OnNpcIDChanged()
        {
            OnNpcIDChangedAction?.Invoke(this);
        }
     
    }
}
