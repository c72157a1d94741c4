/*
 * Holds the editor-side settings of a swim-state condition node and routes its runtime answers to
 * two static hooks set elsewhere. A missing CheckExtraAction counts as a pass, but a missing
 * CheckAllConnectNodeAction makes the connection check fail. Init names a fresh node and refreshes
 * the unsaved partnerName display.
 */
using System;
using UnityEngine;
using XNode;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// Condition node that checks whether a character is in the water; CheckExtra asks its
    /// CheckExtraAction hook.
    /// </summary>
    [Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class NpcSwimCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(NpcSwimCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(NpcSwimCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "判断NPC已入水";
            }
            // partnerName is NonSerialized, so it is empty after a load; calling the refresh here
            // fills it again before the inspector draws it.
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
            // The hook acts as a gate: base.CheckAllConnectNode runs only after it approves, so a
            // false answer skips the base check entirely.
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
