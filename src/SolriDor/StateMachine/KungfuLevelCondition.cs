/*
 * Condition node that holds an NPC, a kungfu ID and a level, and hands the evaluation to static
 * delegates. The NPC is chosen by npcID in ID mode or by Index in 队中位置 mode. Init sets a default
 * title, refreshes partnerName and fires OnKungfuIDChangedAction. Editing kungfuID fires the same
 * hook so outside code can react to the change.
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
    public class KungfuLevelCondition : ConditionNode
    {
        /// <summary>
        /// kungfuName and partnerName are non-serialized, so both refresh steps run on each Init.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要武功等级";
            OnPartnerIDChanged();
            OnKungfuIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            // Passes when no extra handler is registered.
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Fails when no handler is registered; a true handler result then defers to the base
            // check.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(KungfuLevelCondition self, object[] extra);

        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(KungfuLevelCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        public enum SelectionMode
        {
            ID,
            队中位置,
        }

        /// <summary>
        /// Shown only in ID mode and disabled, so it works as a label rather than an input.
        /// </summary>
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"),
         OnValueChanged("OnPartnerNameChanged"), EnableIf("@false")]
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Same fixed text whatever npcID holds.
            partnerName = "转义功能未开放";
        }

        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int npcID = 0;

        /// <summary>
        /// Unlike the other conditions, this defaults to 0 and has no warning for that value.
        /// </summary>
        [LabelText("位置"), ShowIf("@mode==SelectionMode.队中位置")] public int Index = 0;

        /// <summary>
        /// Disabled and not saved, so only code can change it.
        /// </summary>
        [NonSerialized, LabelText(""), OnValueChanged(nameof(OnKungfuNameChanged)), EnableIf("@false")]
        public string kungfuName = "";

        private void OnKungfuNameChanged()
        {
            OnKungfuIDChanged();
        }

        public delegate void ONKUNGFUIDCHANGED(KungfuLevelCondition self);

        public static ONKUNGFUIDCHANGED OnKungfuIDChangedAction;

        private void OnKungfuIDChanged()
        {
            // Does nothing without a registered handler.
            OnKungfuIDChangedAction?.Invoke(this);
        }

        [LabelText("武功ID"), OnValueChanged(nameof(OnKungfuIDChanged))]
        public int kungfuID = 0;

        /// <summary>
        /// Not compared in this class; the handler reads it along with kungfuID.
        /// </summary>
        [LabelText("等级")] public int level = 0;

        [LabelText("取反")] public bool Negate = false;
    }
}
