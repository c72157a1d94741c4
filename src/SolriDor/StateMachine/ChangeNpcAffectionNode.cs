/*
 * Targets an NPC by ID or by team position and passes itself to OnResultAction in OnResult, where
 * the handler acts on it.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeNpcAffectionNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcAffectionNode self);
        public static ONRESULT OnResultAction;

        public enum SelectionMode { ID, 队中位置 }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons()]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// Position 0 only triggers a warning box; the value is still accepted.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), InfoBox("不能为玩家位置", InfoMessageType.Info, VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        /// <summary>
        /// Not serialized, and Init here does not call OnPartnerIDChanged, so the text stays empty
        /// until the ID or the name is edited.
        /// </summary>
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerNameChanged), false)]
        string partnerName = "";

        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerIDChanged), false)]
        public int partnerID = 0;

        protected override void Init()
        {
            // Only an empty name is replaced, so a name given in the editor is kept.
            if (name.Length <= 0)
                name = "激活NPC情缘";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
    }
}
