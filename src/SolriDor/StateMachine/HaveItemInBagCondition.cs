/*
 * Condition node requiring ItemNum of the bag item ItemID, with a Negate flag; a static hook runs
 * the check. Its editor label and colour come from HappenBaseNode's shared item lookup, which Init
 * and any change to the ID or name field trigger.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveItemInBagCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(HaveItemInBagCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [System.NonSerialized, ShowInInspector, LabelText(""), GUIColor(nameof(ItemColor)),
         OnValueChanged(nameof(OnItemNameChanged))]
        string ItemName = "查不到道具";

        [System.NonSerialized] private Color ItemColor = Color.white; 
        [ OnValueChanged(nameof(OnItemIDChanged))]
        public int ItemID = 0;
        /// <summary>
        /// The inspector keeps this at 1 or more; nothing else here clamps it.
        /// </summary>
        [MinValue(1)]
        public int ItemNum = 1;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要玩家背包道具";
            OnItemIDChanged();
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
        private void OnItemNameChanged()
        {
            OnItemIDChanged();
        }

        private void OnItemIDChanged()
        {          
            // Both out values come from the hook; with none assigned, the name and colour keep
            // their defaults or last values.
            HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID, out ItemName,out ItemColor);
        }
     
     
    }
}
