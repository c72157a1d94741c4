/*
 * Condition node for a faction relationship value: it stores a faction ID, a target value and a
 * Negate flag, and leaves the comparison to static hooks assigned elsewhere. Its display name
 * comes from ResultBaseNode's shared lookup, run at Init and whenever the ID or name field
 * changes.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class FactionFameCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(FactionFameCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(FactionFameCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

    
        [System.NonSerialized, ShowInInspector, LabelText(""),OnValueChanged(nameof(OnFactionNameChanged))]
        string FactionName = "查不到势力";
        [ LabelText("势力ID"), OnValueChanged(nameof(OnFactionIDChanged))]
        public int FactionID = 0;
  
        /// <summary>
        /// Only stored here; the hooks decide how it is compared with the faction's current value.
        /// </summary>
        [LabelText("关系值")]
        public int value = 0;
        
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要势力关系值";
            OnFactionIDChanged();
        }
        
        public override bool CheckExtra(params object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }
        
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // A missing hook means false; a hook that returns true still defers to the base check
            // of connected nodes.
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }
        
        private void OnFactionNameChanged()
        {
            OnFactionIDChanged();
        }
       
        private void OnFactionIDChanged()
        {          
            ResultBaseNode.OnFactionIDChangedAction?.Invoke(FactionID, out FactionName);
        }
     
    }
}
