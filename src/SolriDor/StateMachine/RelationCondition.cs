/*
 * Declares a condition node for the relation with one NPC, holding the NPC ID, a stranger flag, a
 * relation value and a negate flag for static hooks to evaluate. CheckExtra succeeds when
 * CheckExtraAction is unset, and CheckAllConnectNode fails when CheckAllConnectNodeAction is
 * unset. Init and both change callbacks keep the unsaved partnerName display filled.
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
    public class RelationCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(RelationCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(RelationCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "需要NPC关系";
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
        /// A null line list is handed unchanged to the base class, which receives exactly the io
        /// and line given here.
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
        [NonSerialized, ShowInInspector, LabelText("")]
        [OnValueChanged("OnPartnerNameChanged", false)]
        private string partnerName = "";

        [LabelText("NPC ID")]
        [OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;

        /// <summary>
        /// When NoMeet is set, the ShowIf below hides value in the inspector; value is still saved
        /// and still reaches the hooks with the node.
        /// </summary>
        [LabelText("陌生")]
        public bool NoMeet = false;

        [ShowIf("@NoMeet == false", true)]
        [LabelText("关系值")]
        public int value = 0;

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
