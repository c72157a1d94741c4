/*
 * Result node that changes the current value for one character, a team slot or the whole team,
 * chosen by mode. usePercent decides which amount counts: Num as a signed flat change, or Per as a
 * coefficient. The other amount is hidden but still serialized. OnResult passes the node to a
 * static hook that reads these fields.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeEpNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public enum SelectionMode { ID, 队中位置, 全队 }

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变当前内力值";
            OnPartnerIDChanged();
            base.Init();
        }
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        /// <summary>
        /// Editing partnerName routes here, so any typed text is replaced by this fixed text,
        /// whatever partnerID holds.
        /// </summary>
        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged(nameof(OnPartnerNameChanged)), ShowIf("@mode==SelectionMode.ID")]
        private string partnerName = "";

        [LabelText("NPC ID"), OnValueChanged(nameof(OnPartnerIDChanged)), ShowIf("@mode==SelectionMode.ID")]
        public int partnerID = 0;
        
        [LabelText("队中位置"), ShowIf("@mode==SelectionMode.队中位置")]
        public int Index = 0;

        [LabelText("按比例")]
        public bool usePercent = false;
        [LabelText("值(+/-)"), ShowIf("@usePercent == false")]
        public int Num=0;
        [LabelText("系数(-1到1)"), ShowIf("@usePercent == true")]
        public float Per = 1f;

        public delegate void ONRESULT(ChangeEpNode self);
    }

}
