/*
 * Condition node naming one NPC by partnerID, with its tests supplied by two static delegates that
 * outside code sets. CheckExtra passes when its delegate is missing; CheckAllConnectNode fails
 * when its delegate is missing and otherwise also needs the base connected-node check. Init sets a
 * default title and refreshes the non-serialized partnerName.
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
    public class NpcAtMapCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "判断地图存在NPC";
            OnPartnerIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            // An unset extra handler adds no requirement.
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Handler first, then base check; either failing makes the node false.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(NpcAtMapCondition self, object[] extra);

        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(NpcAtMapCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Not saved, and overwritten by OnPartnerIDChanged after any edit.
        /// </summary>
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Fixed text, independent of partnerID.
            partnerName = "转义功能未开放";
        }

        /// <summary>
        /// Each edit in the inspector reruns OnPartnerIDChanged.
        /// </summary>
        [LabelText("NpcID")] [OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// Left to the registered handler, which receives this node.
        /// </summary>
        [LabelText("取反")] public bool Negate = false;
    }
}
