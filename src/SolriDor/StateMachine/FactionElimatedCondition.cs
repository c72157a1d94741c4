/*
 * Condition node for a faction chosen by FactionID, with a Negate flag stored for whoever
 * evaluates it. Static hooks that outside code assigns do the actual tests. The node keeps the ID
 * and a display name. That name is refreshed through ResultBaseNode's shared faction lookup once
 * in Init and whenever the ID or name field changes.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class FactionElimatedCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(FactionElimatedCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(FactionElimatedCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

    
        /// <summary>
        /// Editor-only label, not saved; editing it just reruns the lookup, which rewrites it from
        /// FactionID when the lookup hook is set.
        /// </summary>
        [System.NonSerialized, ShowInInspector, LabelText(""),OnValueChanged(nameof(OnFactionNameChanged))]
        string FactionName = "查不到势力";
        [ LabelText("势力ID"), OnValueChanged(nameof(OnFactionIDChanged))]
        public int FactionID = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "判断势力被灭";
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
            // A missing hook makes the whole connection check return false, so the node cannot
            // pass until the hook is assigned.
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
            // The shared lookup hook lives on ResultBaseNode; if it is unset FactionName keeps its
            // previous text.
            ResultBaseNode.OnFactionIDChangedAction?.Invoke(FactionID, out FactionName);
        }
     
    }
}
