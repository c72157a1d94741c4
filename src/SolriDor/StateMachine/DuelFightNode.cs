/*
 * Defines a state-machine graph node for a one-on-one fight, with one input and separate win and
 * fail outputs. Editor fields pick the opponent either by ID or by team position, which fighter
 * the player sends, and whether to heal after the battle. On activation the node hands itself to
 * the static OnActiveAction handler, then returns the base result. The opponent label in the
 * inspector is rebuilt from the character pool on Init and whenever the ID changes.
 */
using GameData;
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 单挑战斗
    /// </summary>
    [Serializable]
    public class DuelFightNode : HappenBaseNode
    {
        public enum SelectionMode { ID, 队中位置 }
        public delegate void ONACTIVE(DuelFightNode self);
        /// <summary>
        /// Static, so one handler serves every DuelFightNode; when it is null, activation goes
        /// straight to the base behaviour.
        /// </summary>
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("胜利")]
        public DialogNodePort WinPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("失败")]
        public DialogNodePort FailPort;

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        [ShowInInspector, NonSerialized, LabelText(""), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "需要填写对手ID";
        [LabelText("对手ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;
        [LabelText("友谊赛")]
        public bool isHealAfterBattle = true;
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 1;
        [LabelText("玩家出击")]
        public bool isSelectPlayer = true;
        [ShowIf("@isSelectPlayer==false"), LabelText("队位出击")]
        public int SelectMemberIndex = 0;

        protected override void Init()
        {
            if (name.Length <= 0) name = "发生单挑战斗";
            OnPartnerIDChanged();
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }

        public override void Continue(string continuePort)
        {
            base.Continue(continuePort);
        }

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
            CharacterPoolData csv = CharacterPoolData.GetPool(partnerID);
            if (csv != null)
            {
                if (csv.birthCity != null)
                    partnerName = "[" + csv.birthCity.Split(',')[0] + "]" +
                    "[" + csv.IDName + "]";
            }
        }
    }
}
