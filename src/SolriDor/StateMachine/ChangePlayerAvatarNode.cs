/*
 * A result node that sets an NPC's avatar by name; firing it passes the node to the static
 * OnResultAction, which does the change.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangePlayerAvatarNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangePlayerAvatarNode self);
        public static ONRESULT OnResultAction; //事件的委托

        protected override void Init()
        {
            if (!(name.Length>0)) name = "改变形象";
            OnPartnerIDChanged();
            base.Init();
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        
        /// <summary>
        /// Changing the ID routes through OnPartnerNameChanged, which ends in OnPartnerIDChanged,
        /// so the name box is refreshed the same way as in the other nodes.
        /// </summary>
        [LabelText("NPC ID"),OnValueChanged("OnPartnerNameChanged")]
        public int partnerID=0;//NPC的ID
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        
        [LabelText("形象名")]
        public string AvatarName = "";
    }
}
