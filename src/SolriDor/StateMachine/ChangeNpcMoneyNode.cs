/*
 * A result node that changes one currency of an NPC, chosen by ID or by team slot, either by a
 * flat amount or by a factor. The usePercent flag decides whether the inspector shows Num or Per;
 * both stay stored. Firing the result hands the node to the static OnResultAction.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;
using WulinMaster;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeNpcMoneyNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcMoneyNode self);
        public static ONRESULT OnResultAction;
        public enum SelectionMode
        {
            ID,
            队中位置,
        }
        
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变NPC货币";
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
        
        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// The warning about the player slot shows only while Index is 0, which is also the default
        /// here.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"),InfoBox("不能为玩家位置",InfoMessageType.Info,VisibleIf = "@Index == 0",InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0; //动态队中位置
        
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;//NPC的ID
        [LabelText("类型")]
        public CurrencyType type = CurrencyType.Coin;//货币类型
        [LabelText("按比例")]
        public bool usePercent = false;
        [LabelText("数量(+/-)"),ShowIf("@usePercent == false")]
        public int Num = 0;
        /// <summary>
        /// Shown only with usePercent on. The label calls -1 a full deduction, but the arithmetic
        /// is left to the subscribed handler.
        /// </summary>
        [LabelText("系数(-1为全扣)"),ShowIf("@usePercent == true")]
        public float Per = -1;
    }
}
