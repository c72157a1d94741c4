/*
 * Defines a condition node about a pet accompanying the party, configurable for any pet or for one
 * pet ID, and leaves its evaluation to two static hooks. CheckExtra returns true when no hook is
 * set. CheckAllConnectNode returns false when no hook is set, and otherwise combines the hook's
 * answer with the base check. The whatever flag only controls which fields the inspector shows.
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
    public class PetStateCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(PetStateCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(PetStateCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "需要宠物随行";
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
        /// <summary>
        /// Both the hook and base.CheckAllConnectNode must return true, and the hook is asked
        /// first.
        /// </summary>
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
        /// <summary>
        /// Defaults to true, so a new node shows neither partnerName nor partnerID until the flag
        /// is cleared; the ID keeps its saved value while hidden.
        /// </summary>
        [LabelText("任意宠物")]
        public bool whatever = true;
        [NonSerialized, ShowInInspector, LabelText("")]
        [ShowIf("@whatever == false", true)]
        [OnValueChanged("OnPartnerNameChanged", false)]
        private string partnerName = "";

        [LabelText("宠物ID")]
        [ShowIf("@whatever == false", true)]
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
