using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class FactionNpcPropertyNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(FactionNpcPropertyNode self);
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnJobNameChanged")]
        private string JobName = "查不到势力职位";

        [LabelText("势力职位ID"), OnValueChanged("OnJobIDChanged")]
        public int JobID = default;

        [LabelText("属性选择"), ValueDropdown("GetPropertyType", DropdownHeight = 400, DropdownWidth = 140)]
        public string propertyType = "";
        
        [LabelText("按比例"), ShowIf("@CheckShowPercent()", true)]
        public bool usePercent = false;
        [LabelText("值(+/-)"), ShowIf("@(usePercent == false || CheckShowPercent() == false) && CheckShowItem() == false && CheckShowBuff() == false", true)]
        public int Num = 0;
        [LabelText("系数(-1到1)"), ShowIf("@usePercent == true && CheckShowPercent()", true)]
        public float Per = 1;
        
        [NonSerialized, ShowIf("@CheckShowItem()", true), LabelText(""), GUIColor("ItemColor"), OnValueChanged("OnItemNameChanged"), ShowInInspector]
        private string ItemName = "查不到道具";
        [NonSerialized, HideInInspector]
        public UnityEngine.Color ItemColor = UnityEngine.Color.white;
        [ShowIf("@CheckShowItem()", true), OnValueChanged("OnItemIDChanged")]
        public int ItemID = default;
        [ShowIf("@CheckShowItem()", true), LabelText("数量(+/-)")]
        public int ItemNum = default;

        [LabelText(""), ShowIf("@CheckShowBuff()", true), EnumToggleButtons]
        public PartnerIO state = PartnerIO.add;
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@state == PartnerIO.add && CheckShowBuff()", true), EnableIf("@false")]
        private string buffName = "";
        [LabelText("BuffID"), ShowIf("@state == PartnerIO.add && CheckShowBuff()", true), OnValueChanged("OnBuffIDChanged")]
        public int buffID = default;
        [LabelText("Buff标签"), ShowIf("@state == PartnerIO.remove && CheckShowBuff()", true)]
        public string buffTag = "";
        public enum PartnerIO
        {
            add, remove,
        }
        public IEnumerable<ValueDropdownItem> GetPropertyType() 
        {
            yield return new ValueDropdownItem("生命上限", "生命");
            yield return new ValueDropdownItem("内力上限", "内力");
            yield return new ValueDropdownItem("实战经验", "实战经验");
            yield return new ValueDropdownItem("主角关系", "主角关系");
            yield return new ValueDropdownItem("钱数", "钱数");
            yield return new ValueDropdownItem("道具", "道具");
            yield return new ValueDropdownItem("增减Buff", "增减Buff");

            yield return new ValueDropdownItem("体质", "体质");
            yield return new ValueDropdownItem("臂力", "臂力");
            yield return new ValueDropdownItem("悟性", "悟性");
            yield return new ValueDropdownItem("敏捷", "敏捷");
            yield return new ValueDropdownItem("福缘", "福缘");

            yield return new ValueDropdownItem("体质经验", "体质经验");
            yield return new ValueDropdownItem("臂力经验", "臂力经验");
            yield return new ValueDropdownItem("悟性经验", "悟性经验");
            yield return new ValueDropdownItem("敏捷经验", "敏捷经验");
            yield return new ValueDropdownItem("福缘经验", "福缘经验");

            yield return new ValueDropdownItem("攻击", "攻击");
            yield return new ValueDropdownItem("防御", "防御");
            yield return new ValueDropdownItem("轻功", "轻功");
            yield return new ValueDropdownItem("拳掌", "拳掌");
            yield return new ValueDropdownItem("御剑", "御剑");
            yield return new ValueDropdownItem("耍刀", "耍刀");
            yield return new ValueDropdownItem("长兵", "长兵");
            yield return new ValueDropdownItem("短兵", "短兵");
            yield return new ValueDropdownItem("乐器", "乐器");

            yield return new ValueDropdownItem("命中", "命中");
            yield return new ValueDropdownItem("闪避", "闪避");
            yield return new ValueDropdownItem("暴击", "暴击");
            yield return new ValueDropdownItem("格挡", "格挡");

            yield return new ValueDropdownItem("医术", "医术");
            yield return new ValueDropdownItem("毒术", "毒术");
            yield return new ValueDropdownItem("暗器", "暗器");
            yield return new ValueDropdownItem("互搏", "互搏");
        }
        public bool CheckShowBuff() { return propertyType == "增减Buff"; }
        public bool CheckShowItem() { return propertyType == "道具"; }
        public bool CheckShowPercent()
        {
            if (propertyType == "生命" ||
                propertyType == "内力" ||
                propertyType == "钱数")
            {
                return true;
            }
            return false;
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变势力职位NPC属性";

            OnJobNameChanged();
            OnItemIDChanged();
            OnBuffIDChanged();
            base.Init();
        }
        private void OnJobNameChanged() { OnJobIDChanged(); }
        private void OnJobIDChanged()
        {
            JobName = "转义功能未开放";
        }
        private void OnItemNameChanged() { OnItemIDChanged(); }
        private void OnItemIDChanged()
        {
            HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID, out ItemName, out ItemColor);
        }
        private void OnBuffIDChanged()
        {
            buffName = "转义功能未开放";
        }
#endif
    }
}
