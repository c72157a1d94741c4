/*
 * Describes a reputation-level condition node tied to an NPC ID, with repLevel and Negate as the
 * data its static hooks read. Because the hooks are static, every RepLevelCondition shares the
 * same pair. CheckExtra treats a missing hook as success, while CheckAllConnectNode treats a
 * missing hook as failure.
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
    [Node.DisallowMultipleNodes(0)]
    public class RepLevelCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(RepLevelCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(RepLevelCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "需要名声等级";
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
            // Returning false here skips the base check, so a node the hook rejects never reaches
            // base.CheckAllConnectNode.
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

        [LabelText("NPC ID")]
        [OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;

        /// <summary>
        /// repLevel starts at 0 and has no range check here, so any integer typed in the inspector
        /// is kept as entered.
        /// </summary>
        [LabelText("名声等级")]
        public int repLevel = 0;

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
