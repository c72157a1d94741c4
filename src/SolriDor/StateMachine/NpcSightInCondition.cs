/*
 * Defines a state-machine condition node, titled for an NPC entering sight, whose actual test
 * lives in static hooks assigned by outside code. CheckExtra passes when no hook is set.
 * CheckAllConnectNode fails when no hook is set, and otherwise needs both the hook and the base
 * class check to agree. partnerID is the saved setting, while partnerName is an unsaved inspector
 * text that Init and the change callbacks refill.
 */
using System;
using UnityEngine;
using XNode;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class NpcSightInCondition : ConditionNode
    {
        /// <summary>
        /// Hooks are static, so one assignment serves every instance of this node type; each call
        /// passes the node in, which lets the hook read partnerID and Negate.
        /// </summary>
        public delegate bool CHECKEXTRA(NpcSightInCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(NpcSightInCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "当进入NPC视野";
            }
            OnPartnerIDChanged();
        }
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }


        #region --变量--
        [NonSerialized, ShowInInspector, LabelText("")]
        [OnValueChanged("OnPartnerNameChanged", false)]
        private string partnerName = "";

        [LabelText("NpcID")]
        [OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;

        [LabelText("取反")]
        public bool Negate = false;

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        #endregion
    }
}
