/*
 * Sets up a condition node about whether an NPC still carries a temporary name, storing only the
 * NPC ID and a Negate flag. The yes-or-no answer comes from static hooks. CheckExtra passes when
 * CheckExtraAction is null. CheckAllConnectNode fails when CheckAllConnectNodeAction is null, and
 * otherwise also needs the base check to pass.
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
    public class StangerNameCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(StangerNameCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(StangerNameCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        /// <summary>
        /// Runs when the node is set up; a name the user already gave is kept, and only an empty
        /// name gets the default title.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "需要Npc为临时名";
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

        /// <summary>
        /// Changing the ID in the inspector calls OnPartnerIDChanged, which rewrites partnerName.
        /// </summary>
        [LabelText("NPC ID")]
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
