/*
 * Configures a condition node about a pet's relation value, storing the pet ID and a value while
 * leaving the actual test to static hooks. CheckExtra defers to CheckExtraAction and passes when
 * none is set. CheckAllConnectNode requires CheckAllConnectNodeAction to exist and approve before
 * the base check runs. Editing the pet ID or its name refreshes partnerName through
 * OnPartnerIDChanged.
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
    public class PetRelationCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(PetRelationCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(PetRelationCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "需要宠物关系值";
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

        [LabelText("宠物ID")]
        [OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;


        /// <summary>
        /// Nothing in this class reads value; it reaches the hooks only through the node they
        /// receive.
        /// </summary>
        [LabelText("关系值")]
        public int value = 0;

        [LabelText("取反")]
        public bool Negate = false;

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        /// <summary>
        /// Sets the same fixed text whatever partnerID holds, so a name typed into the inspector is
        /// overwritten right after the edit.
        /// </summary>
        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        #endregion
    }
}
