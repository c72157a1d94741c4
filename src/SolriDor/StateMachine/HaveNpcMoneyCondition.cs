/*
 * Condition node holding an NPC, a CurrencyType and an amount, whose actual test is left to static
 * delegates that outside code registers. The NPC is named either by partnerID or by team slot
 * Index, and the inspector shows only the field for the current mode. CheckExtra passes when no
 * handler is set, while CheckAllConnectNode fails when none is set.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class HaveNpcMoneyCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要NPC达到货币";
            OnPartnerIDChanged();
        }

        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
                return true;
            return CheckExtraAction(this, extra);
        }

        /// <summary>
        /// Without CheckAllConnectNodeAction the node never passes; with it, a true result hands
        /// over to the base connected-node check.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
                return false;
            if (CheckAllConnectNodeAction(this))
                return base.CheckAllConnectNode(io, line);
            return false;
        }

        public delegate bool CHECKEXTRA(HaveNpcMoneyCondition self, object[] extra);

        /// <summary>
        /// Static handler shared by all instances of this class; it returns true when the extra
        /// data is acceptable.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(HaveNpcMoneyCondition self);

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
        private string partnerName = "";

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Sets the same fixed text for any partnerID.
            partnerName = "转义功能未开放";
        }

        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;

        /// <summary>
        /// The inspector warns when this is 0 but does not stop it.
        /// </summary>
        [LabelText("位置"), ShowIf("@mode==SelectionMode.队中位置"),
         InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 1;

        [LabelText("类型")] public CurrencyType type = CurrencyType.Coin;

        /// <summary>
        /// Num and type are not compared in this class; they are there for the registered handler
        /// to read.
        /// </summary>
        [LabelText("数量")] public int Num = 0;

        [LabelText("取反")] public bool Negate = false;
    }
}
