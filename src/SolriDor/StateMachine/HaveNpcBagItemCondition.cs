/*
 * Condition node for a node-graph state machine that holds the settings for an NPC bag-item check
 * but leaves the actual test to static delegates registered by outside code. Init gives the node a
 * default title when it has none, then runs the item and partner refresh steps. Editing ItemID or
 * ItemName in the inspector passes this node to OnItemIDChangedAction. The mode field decides
 * whether the NPC is picked by partnerID or by team slot Index, and the inspector shows only the
 * field for the current mode.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GamePlugins.Runtime.Runtime;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// NPC拥有道具
    /// </summary>
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class HaveNpcBagItemCondition : ConditionNode
    {
        /// <summary>
        /// ItemName, ItemColor and partnerName are non-serialized, so they are rebuilt here rather
        /// than loaded with the node.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要NPC背包道具";
            OnItemIDChanged();
            OnPartnerIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            // With no handler registered the extra check passes, which is the opposite of
            // CheckAllConnectNode.
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // The handler gates the node: the base connected-node check runs only when the handler
            // returns true, so with no handler this condition is always false.
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(HaveNpcBagItemCondition self, object[] extra);

        /// <summary>
        /// Static, so one handler serves every HaveNpcBagItemCondition in every graph.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(HaveNpcBagItemCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        public enum SelectionMode
        {
            ID,
            队中位置,
        }

        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"),
         OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "需要填写NPC ID";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Writes a fixed text whatever partnerID holds, so editing either the name field or
            // the ID ends with the same displayed text.
            partnerName = "转义功能未开放";
        }

        [NonSerialized, ShowInInspector, LabelText(""), GUIColor(nameof(ItemColor)),
         OnValueChanged(nameof(OnItemNameChanged))]
        public string ItemName = "查不到道具";

        /// <summary>
        /// Text color that the GUIColor attribute on ItemName reads; it is hidden and
        /// non-serialized, so it is white after load unless a handler changes it.
        /// </summary>
        [HideInInspector] [NonSerialized] public Color ItemColor = Color.white;

        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// Team slot used in 队中位置 mode; the inspector shows a warning when it is 0 but still
        /// accepts the value.
        /// </summary>
        [LabelText("位置"), ShowIf("@mode==SelectionMode.队中位置"),
         InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 1;

        private void OnItemNameChanged()
        {
            OnItemIDChanged();
        }

        public delegate void ONITEMIDCHANGED(HaveNpcBagItemCondition self);

        public static ONITEMIDCHANGED OnItemIDChangedAction;

        private void OnItemIDChanged()
        {
            OnItemIDChangedAction?.Invoke(this);
        }

        /// <summary>
        /// Changing this in the inspector runs OnItemIDChanged, which passes the node to
        /// OnItemIDChangedAction when one is set.
        /// </summary>
        [OnValueChanged("OnItemIDChanged")] public int ItemID = 0;

        [MinValue(1)] [PropertyTooltip("注意:暗区池也被计入")]
        public int ItemNum = 1;

        /// <summary>
        /// No code in this class reads the flag; it reaches the registered handlers through the
        /// node they receive.
        /// </summary>
        [LabelText("取反")] public bool Negate = false;
    }
}
