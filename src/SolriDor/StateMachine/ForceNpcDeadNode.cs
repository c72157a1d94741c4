using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
namespace SolriDor.StateMachine
{
    [Serializable]
    public class ForceNpcDeadNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(ForceNpcDeadNode self);
        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        [ShowIf("@mode==SelectionMode.队中位置", true), LabelText("位置")]
        [InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID", true), OnValueChanged("OnPartnerNameChanged")]
        private string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID", true), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = default;

        public enum SelectionMode
        {
            ID,
            队中位置,
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "强制NPC死亡";

            base.Init();
        }
        private void OnPartnerNameChanged() { OnPartnerIDChanged(); }
        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
#endif
    }
}
