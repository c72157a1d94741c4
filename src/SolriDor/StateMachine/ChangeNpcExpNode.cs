/*
 * Targets one NPC by ID or by team position, carries an amount Num, and passes itself to
 * OnResultAction in OnResult. The partner display text is rebuilt in Init and whenever the ID or
 * name field is edited.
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
    public class ChangeNpcExpNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcExpNode self);
        public static ONRESULT OnResultAction;

        public enum SelectionMode { ID, 队中位置 }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons()]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// Index 0 only shows a warning in the inspector; it is not rejected here.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), InfoBox("不能为玩家位置", InfoMessageType.Info, VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerNameChanged), false)]
        string partnerName = "";

        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerIDChanged), false)]
        public int partnerID = 0;

        /// <summary>
        /// Stored as given; no sign or range check happens in this node.
        /// </summary>
        [LabelText("数量")]
        public int Num = 0;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变NPC实战经验";
            // partnerName is not serialized, so Init rebuilds it each time the node is
            // initialized.
            OnPartnerIDChanged();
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
