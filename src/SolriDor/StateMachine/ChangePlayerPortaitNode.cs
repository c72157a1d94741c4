/*
 * A result node that sets an NPC's portrait by name; firing it hands the node to the static
 * OnResultAction, whose subscriber applies it.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangePlayerPortaitNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangePlayerPortaitNode self);
        public static ONRESULT OnResultAction; //事件的委托

        protected override void Init()
        {
            if (!(name.Length>0)) name = "改变立绘";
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
        /// Edits to the ID go through OnPartnerNameChanged to OnPartnerIDChanged, which writes the
        /// same fixed text into partnerName regardless of the ID.
        /// </summary>
        [LabelText("NPC ID"),OnValueChanged("OnPartnerNameChanged")]
        public int partnerID=0;//NPC的ID
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        
        [LabelText("立绘名")]
        public string PortaitName = "";
    }
}
