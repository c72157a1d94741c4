/*
 * Condition node that checks a trait ID, with the check done by a static delegate. Init sets a
 * default title and runs OnTraitIDChanged, which, like editing TraitID, hands the node to
 * OnTraitIDChangedAction. traitName is a read-only, non-serialized label drawn in ItemColor.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 判断玩家初始特征库
    /// </summary>
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class HaveTraitCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "判断玩家初始特征";
            OnTraitIDChanged();
        }

        [NonSerialized, LabelText(""), GUIColor(nameof(ItemColor)),
         EnableIf("@false")]
        public string traitName = "";

        /// <summary>
        /// Read by the GUIColor attribute on traitName; it resets to white on load.
        /// </summary>
        [HideInInspector] [NonSerialized] public Color ItemColor = Color.white;
        public delegate void ONTRAITIDCHANGED(HaveTraitCondition self);

        public static ONTRAITIDCHANGED OnTraitIDChangedAction;

        /// <summary>
        /// Does nothing when no handler is registered, so traitName keeps its initial empty value.
        /// </summary>
        private void OnTraitIDChanged()
        {
            OnTraitIDChangedAction?.Invoke(this);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Without a handler the node is false; otherwise the handler's true result defers to
            // the base check.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKALLCONNECTNODE(HaveTraitCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Each inspector edit of this value runs OnTraitIDChanged.
        /// </summary>
        [LabelText("特征ID"), OnValueChanged(nameof(OnTraitIDChanged))]
        public int TraitID = 0;

        [LabelText("取反")] public bool Negate = false;
    }
}
