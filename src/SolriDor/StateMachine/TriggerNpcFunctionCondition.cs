/*
 * Holds settings for a node that activates an NPC's exclusive event, targeting an NPC either by ID
 * or by slot in the team, plus which function to trigger. Only CheckAllConnectNode is overridden,
 * so CheckExtra keeps the base class behavior. The override fails when CheckAllConnectNodeAction
 * is unset, and otherwise requires both the hook and the base check to pass.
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
    public class TriggerNpcFunctionCondition : ConditionNode
    {
        public enum SelectionMode
        {
            ID,
            队中位置
        }

        /// <summary>
        /// Numbered from 1, so 0 matches no named member; Unity saves the number, so renumbering
        /// changes what existing nodes mean.
        /// </summary>
        public enum FunctionType
        {
            [LabelText("邀请")]
            Inviting = 1,
            [LabelText("情缘")]
            Affection = 2,
        }

        public delegate bool CHECKALLCONNECTNODE(TriggerNpcFunctionCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "激活Npc专属事件";
            }
            OnPartnerIDChanged();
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
        /// <summary>
        /// The mode decides whether the inspector shows partnerID or Index; both fields are saved
        /// whichever is shown.
        /// </summary>
        [SerializeField, LabelText(""), ShowInInspector, EnumToggleButtons]
        public SelectionMode mode = SelectionMode.ID;

        [NonSerialized, ShowInInspector, LabelText(""),
            ShowIf("@mode==SelectionMode.ID", true),
            OnValueChanged("OnPartnerNameChanged", false)]
        private string partnerName = "";

        [LabelText("NPC ID"),
            ShowIf("@mode==SelectionMode.ID", true),
            OnValueChanged("OnPartnerIDChanged", false)]
        public int partnerID = 0;

        /// <summary>
        /// Shown only in team-position mode; the inspector warns when it is 0, the player's slot,
        /// but still accepts the value.
        /// </summary>
        [LabelText("位置"), ShowIf("@mode==SelectionMode.队中位置", true), InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        [LabelText("功能"), LabelWidth(26)]
        public FunctionType functionType = FunctionType.Inviting;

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
