/*
 * Holds a change to current HP, aimed by mode at one partner by ID, at one team position, or at
 * the whole team. The change is either a flat signed amount or a factor, and OnResult passes the
 * node to the static OnResultAction handler.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeHpNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeHpNode self);
        public static ONRESULT OnResultAction;

        public enum SelectionMode { ID, 队中位置, 全队 }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// Not serialized, so Init refills it; an edit here re-runs the ID handler, which rewrites
        /// the text, so the field only shows a derived value.
        /// </summary>
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerNameChanged), false)]
        string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerIDChanged), false)]
        public int partnerID = 0;

        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("队中位置")]
        public int Index = 0;

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }

        /// <summary>
        /// Num and Per are both serialized; only the one matching usePercent is shown in the
        /// inspector.
        /// </summary>
        [LabelText("按比例")]
        public bool usePercent = false;

        [LabelText("值(+/-)"), ShowIf("@usePercent == false")]
        public int Num = 0;

        [LabelText("系数(-1到1)"), ShowIf("@usePercent == true")]
        public float Per = 1;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变当前生命值";
            OnPartnerIDChanged();
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
