/*
 * Defines a condition node that names one NPC by partnerID for a check about the cab. It carries
 * no logic of its own. The static CheckExtraAction decides CheckExtra and passes when unset, while
 * CheckAllConnectNodeAction must be set and approve the node before the base connected-node check
 * runs. partnerName is display-only text rebuilt on Init and on every ID edit.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 判断马车内的角色
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckCabNpcCondition : ConditionNode
    {
        protected override void Init()
        {

            // Only an empty name gets the default title, so designer-chosen titles are kept.
            if (name.Length <= 0)
            {
                name = "判断马车NPC";
            }
            // partnerName is not serialized, so it is refilled here after each load.
            OnPartnerIDChanged();
        }

        // NPC
        [NonSerialized]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.LabelText("")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [GamePlugins.InspectorEnhance.LabelText("马车NPC")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        public delegate bool CHECKEXTRA(CheckCabNpcCondition self, object[] extra);

        /// <summary>
        /// Static, so one handler is shared by all nodes of this class. A null handler makes
        /// CheckExtra pass.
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

        public delegate bool CHECKALLCONNECTNODE(CheckCabNpcCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails unless a handler is registered and approves this node. Only then is the base
        /// class's walk of connected nodes run.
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

        /// <summary>
        /// Editing the name just reruns the ID handler, which replaces what was typed.
        /// </summary>
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Writes one fixed string into partnerName regardless of partnerID.
        /// </summary>
        void OnPartnerIDChanged()
        {
                partnerName = "转义功能未开放";
        }
    }
}
