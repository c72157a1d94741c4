/*
 * A result node that stores where an NPC goes: a map ID, a tile position and a facing, along with
 * the NPC ID. Its only runtime work is to hand itself to the static OnResultAction handler when
 * the result fires. The designer fills in the inspector fields beforehand.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeNpcHomeNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcHomeNode self);
        public static ONRESULT OnResultAction;
        /// <summary>
        /// Gives an unnamed node its default title and refreshes the shown name before the base
        /// setup runs.
        /// </summary>
        protected override void Init()
        {
            if (!(name.Length>0)) name = "更新NPC离队位置";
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

        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        
        [LabelText("NPC ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID=0;//NPC的ID
        
        [LabelText("地图ID")]
        public int mapId;
        [LabelText("坐标"), LabelWidth(26)]
        public Vector2Int pos;
        [LabelText("朝向")]
        public TileDirection dir = TileDirection.UpRight;
    }
    
}
