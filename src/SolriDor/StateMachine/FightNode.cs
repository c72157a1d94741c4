/*
 * Defines a graph node for a fight that branches to win, escape or all-dead outputs. Its fields
 * pick a temporary hostile faction, an NPC forced into combat, and whether the retreat point is
 * hidden. Activation passes the node to the static OnActiveAction handler, then returns the base
 * result. The two read-only labels beside the IDs are not serialized and are rebuilt by Init and
 * by each ID edit.
 */
using GameData;
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 无缝战斗
    /// </summary>
    [Serializable]
    public class FightNode : HappenBaseNode
    {
        public delegate void ONACTIVE(FightNode self);
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("胜利")]
        public DialogNodePort WinPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("逃跑")]
        public DialogNodePort EscapePort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("死亡")]
        public DialogNodePort AllDeadPort;



        [LabelText("临时敌对势力ID"), LabelWidth(100), OnValueChanged("OnFactionIDChanged")]
        public int FactionID = 0;
        [ShowInInspector, NonSerialized, LabelText(""), EnableIf("@false"), OnValueChanged("OnFactionNameChanged")]
        private string FactionName = "";

        [LabelText("强制进战斗的NPC"), LabelWidth(100), OnValueChanged("OnAggresiveIDChanged")]
        public int AggresiveID = 0;
        [ShowInInspector, NonSerialized, LabelText(""), EnableIf("@false"), OnValueChanged("OnAggresiveIDChanged")]
        private string AggresiveName = "";

        [LabelText("隐藏逃离点"), LabelWidth(60)]
        public bool NoRetreat = false;


        protected override void Init()
        {
            if (name.Length <= 0) name = "发生无缝战斗";
            // Both labels are refreshed here because their values are lost on load.
            OnFactionIDChanged();
            OnAggresiveIDChanged();
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }

        private void OnFactionNameChanged()
        {
            OnFactionIDChanged();
        }
        private void OnFactionIDChanged()
        {
            FactionName = "转义功能未开放";
            FactionData csv = FactionData.GetFactionData(FactionID);
            if (csv != null)
            {
                if(csv.RelatedCity!=null)
                FactionName = "[" + csv.RelatedCity.Split(',')[0] + "]" +
                    "[" + csv.IDName + "]";
            }
        }
        private void OnAggresiveNameChanged() => OnAggresiveIDChanged();
        private void OnAggresiveIDChanged()
        {
            AggresiveName = "转义功能未开放";
            CharacterPoolData csv = CharacterPoolData.GetPool(AggresiveID);
            if (csv != null)
            {
                if(csv.birthCity!=null)
                AggresiveName = "[" + csv.birthCity.Split(',')[0] + "]" +
                    "[" + csv.IDName + "]";
            }
        }
    }
}
