/*
 * A result node that adds or removes a quantity of one item in an NPC's bag, with the NPC picked
 * either by ID or by team slot. Editing ItemID asks HappenBaseNode's shared lookup delegate for
 * the item's display name and color, which the inspector shows. When the result fires, the node
 * passes itself to the static OnResultAction, and that subscriber applies the change.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeNpcItemNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcItemNode self);
        public static ONRESULT OnResultAction;
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "获得/扣除NPC背包物品";
            OnItemIDChanged();
            OnPartnerNameChanged();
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
        /// Typing into the name box re-runs the ID lookup, so a subscribed lookup overwrites the
        /// typed text with the name for ItemID.
        /// </summary>
        void OnItemNameChanged()
        {
            OnItemIDChanged();
        }
        void OnItemIDChanged()
        {
            // With no lookup subscribed, the call is skipped and ItemName and ItemColor keep their
            // current values, so the name stays at its default text.
            HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID,out ItemName,out ItemColor);
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;//NPC的ID
        /// <summary>
        /// Unlike the sibling nodes, this slot defaults to 1. The warning box appears only when
        /// Index is 0.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"),InfoBox("不能为玩家位置",InfoMessageType.Info,VisibleIf = "@Index == 0",InfoMessageType = InfoMessageType.Warning)]
        public int Index = 1; //动态队中位置

        [NonSerialized, ShowInInspector, LabelText(""), GUIColor("ItemColor"), OnValueChanged("OnItemNameChanged")]
        string ItemName = "查不到道具";
        [NonSerialized, HideInInspector]
        public Color ItemColor = Color.white;
        [OnValueChanged("OnItemIDChanged")]
        public int ItemID = 0;//道具的ID
        [LabelText("数量(+/-)")]
        public int ItemNum = 0;//数量

        /// <summary>
        /// 选择模式枚举
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
        }
    }
}
