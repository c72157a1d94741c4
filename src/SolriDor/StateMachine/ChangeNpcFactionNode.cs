/*
 * Targets one NPC by ID or by team position and gives a faction job ID for it. OnResult passes the
 * node to the static OnResultAction handler. The two display strings, partnerName and JobName, are
 * not serialized. They are rebuilt in Init and whenever their ID or name field is edited.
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
    public class ChangeNpcFactionNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcFactionNode self);
        public static ONRESULT OnResultAction;

        public enum SelectionMode { ID, 队中位置 }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons()]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// Index 0 draws a warning only; the value is kept.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), InfoBox("不能为玩家位置", InfoMessageType.Info, VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerNameChanged), false)]
        string partnerName = "";

        [ShowIf("@mode==SelectionMode.ID"), LabelText("NPC ID"), OnValueChanged(nameof(OnPartnerIDChanged), false)]
        public int partnerID = 0;

        /// <summary>
        /// Its initial text is replaced as soon as Init runs OnJobNameChanged.
        /// </summary>
        [NonSerialized]
        [OnValueChanged(nameof(OnJobNameChanged), false)]
        [ShowInInspector, LabelText("")]
        string JobName = "查不到势力职位";

        [LabelText("势力职位ID"), OnValueChanged(nameof(OnJobIDChanged), false)]
        public int JobID = 0;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变NPC势力";
            OnPartnerIDChanged();
            // Goes through OnJobNameChanged, which only forwards to OnJobIDChanged, so both entry
            // points refresh JobName the same way.
            OnJobNameChanged();
            base.Init();
        }

        private void OnJobNameChanged()
        {
            OnJobIDChanged();
        }

        private void OnJobIDChanged()
        {
            JobName = "转义功能未开放";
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
