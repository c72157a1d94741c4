/*
 * A result node that invites a companion into the team or removes one, with the companion picked
 * by NPC ID or by team slot. The state field chooses add or remove. When fired, the node passes
 * itself to the static OnResultAction; with no subscriber, nothing happens.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangePartnerNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangePartnerNode self);
        public static ONRESULT OnResultAction; //事件的委托
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "伙伴邀请或离队";
            OnPartnerIDChanged();
            base.Init();
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        
        /// <summary>
        /// 选择模式枚举
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
        }
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Sets the shown name to the same fixed text whatever partnerID holds, so the name box
        /// never reflects the ID.
        /// </summary>
        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        public enum PartnerIO
        {
            add,
            remove
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        /// <summary>
        /// The warning box appears only when Index is 0, which is the default, so a fresh node in
        /// team-slot mode shows it.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"),LabelText("位置"),InfoBox("不能为玩家位置",InfoMessageType.Info,VisibleIf = "@Index == 0",InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0; //动态队中位置
        [NonSerialized,ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [LabelText("NPC ID"),ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID=0;//队友的ID
        [LabelText(""),EnumToggleButtons]
        public PartnerIO state=PartnerIO.add;
    }
}
