/*
 * Condition node naming one NPC by partnerID, evaluated only through a static delegate. Without
 * the delegate the node always fails; with it, a true result hands over to the base connected-node
 * check.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GamePlugins.Runtime.Runtime;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class NpcDeadCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "指定NPC死亡";
            OnPartnerIDChanged();
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // No CheckExtra override here, so extra data is handled by the base class alone.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKALLCONNECTNODE(NpcDeadCondition self);

        /// <summary>
        /// Shared by all NpcDeadCondition nodes; assigning it affects every graph that uses one.
        /// </summary>
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // partnerName gets this fixed text whatever partnerID is.
            partnerName = "转义功能未开放";
        }

        [LabelText("NpcID")] [OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// The tooltip says a negated form must not be used as a standalone condition and belongs
        /// under the red label; nothing in this class enforces that.
        /// </summary>
        [LabelText("取反"), PropertyTooltip("此条件取反, 不可作为单独条件, 挂在红色标签")]
        public bool Negate = false;
    }
}
