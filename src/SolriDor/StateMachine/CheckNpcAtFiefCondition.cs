/*
 * Defines a condition node that names an NPC by partnerID and can invert its sense with Negate.
 * The node only stores settings. The static CheckExtraAction decides CheckExtra, passing when
 * unset, and CheckAllConnectNodeAction must approve the node before the base class checks
 * connected nodes. partnerName is unsaved display text refreshed on Init and on edits.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 判断NPC位于家园中
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckNpcAtFiefCondition : ConditionNode
    {
        protected override void Init()
        {
            // Only an empty name is replaced by the default, so a custom title stays.
            if (name.Length <= 0)
            {
                name = "需要NPC处于家园中";
            }
            // Refills partnerName, which is NonSerialized and empty after loading.
            OnPartnerIDChanged();
        }

        // NPC
        [NonSerialized]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.LabelText("")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [GamePlugins.InspectorEnhance.LabelText("NPC ID")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// Stored for the registered handlers to read; nothing in this class applies it.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("取反")]
        public bool Negate = false;

        #region override

        public delegate bool CHECKEXTRA(CheckNpcAtFiefCondition self, object[] extra);

        /// <summary>
        /// One static handler serves every node of this class. While it is null, CheckExtra returns
        /// true.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CheckNpcAtFiefCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Returns false when no handler exists or the handler rejects this node. Otherwise the
        /// result of the base class's connected-node check is returned.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            else if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }
        #endregion //override

        /// <summary>
        /// The name field's change handler just reruns the ID handler, replacing the typed text.
        /// </summary>
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Sets partnerName to the same fixed string for any partnerID.
        /// </summary>
        void OnPartnerIDChanged()
        {
                partnerName = "转义功能未开放";
        }
    }
}
