/*
 * A result node that changes an NPC's relation value, with the NPC picked by ID or by team slot.
 * The changedMode choice marks Num as either an amount to add (增减) or a value to set (指定). Firing
 * the result passes the node to the static OnResultAction.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;


namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeNpcRelationNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcRelationNode self);
        public static ONRESULT OnResultAction;
        public enum SelectionMode
        {
            ID,
            Team
        }

        public enum mode
        {
            增减,
            指定
        }

        protected override void Init()
        {
            if (!(name.Length>0))name = "改变NPC关系值";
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
        /// Team shows only Index, and ID shows only the ID and its name box; the hidden field keeps
        /// its stored value either way.
        /// </summary>
        [EnumToggleButtons, LabelText("")]  
        public SelectionMode selectionMode = SelectionMode.ID;
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@selectionMode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@selectionMode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID=0;//NPC的ID
        [LabelText("队中位置"), ShowIf("@selectionMode==SelectionMode.Team")]
        public int Index=0;
        /// <summary>
        /// Sits on one inspector row with Num, which follows it.
        /// </summary>
        [LabelText(""), HorizontalGroup(LabelWidth = 30)]
        public mode changedMode = mode.增减;
        [LabelText(""), HorizontalGroup]
        public int Num=0;
    }
}
