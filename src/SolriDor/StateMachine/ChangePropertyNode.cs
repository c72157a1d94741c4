/*
 * A result node that changes one attribute of a character chosen by NPC ID or team slot. The
 * attribute dropdown is built by reflection from CharacterPropStr's public field values, plus four
 * extra entries. CheckHpEpType gates the inspector: only health and inner-energy entries offer a
 * percentage, and with it on, the factor Per replaces valueMode and Num. Firing the result hands
 * the node to the static OnResultAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangePropertyNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangePropertyNode self);
        public static ONRESULT OnResultAction;
        /// <summary>
        /// 选择模式枚举
        /// </summary>
        public enum SelectionMode
        {
            ID,
            Team
        }
        
        public enum ValueMode
        {
            增减,
            指定
        }

        /// <summary>
        /// 初始化对应的名称和id
        /// </summary>
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变角色属性";
            OnPartnerIDChanged();
            base.Init();
        }
        
        //以下都用于编辑器中的显示
        [EnumToggleButtons, LabelText("")]
        public SelectionMode selectionMode = SelectionMode.ID;
        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@selectionMode==SelectionMode.ID"), OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [LabelText("NPC ID"), ShowIf("@selectionMode==SelectionMode.ID"), OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;//队友的ID
        [LabelText("队中位置"), ShowIf("@selectionMode==SelectionMode.Team")]
        public int Index = 0; //动态队中位置
        [LabelText("属性选择"), ValueDropdown("GetPropertyType",DropdownWidth = 140,DropdownHeight = 400)]
        public string propertyType = "";
        [LabelText("按比例"),ShowIf("@CheckHpEpType()")]
        public bool usePercent = false;
        /// <summary>
        /// True only for the four exact strings 生命, 内力, 生命上限 and 内力上限; any other value, including
        /// the empty default, returns false.
        /// </summary>
        public bool CheckHpEpType()
        {
            if (propertyType=="生命"||propertyType=="内力"||propertyType=="生命上限"||propertyType=="内力上限")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Hidden only when a percentage applies to a health or energy type. If a non-HP type hides
        /// the toggle, usePercent still keeps its stored value.
        /// </summary>
        [LabelText(""),HorizontalGroup(LabelWidth = 30),ShowIf("@usePercent == false || CheckHpEpType() == false")]
        public ValueMode valueMode = ValueMode.增减;
        [LabelText(""),HorizontalGroup,ShowIf("@usePercent == false || CheckHpEpType() == false")]
        public int Num=0; //加的点数改变量
        [LabelText("系数(-1到1)"),ShowIf("@usePercent == true&&CheckHpEpType()")]
        public float Per = 1;
        public IEnumerable<ValueDropdownItem> GetPropertyType()
        {
            Type propType = typeof(CharacterPropStr); //获取 CharacterPropStr 中的字段信息
            FieldInfo[] fields = propType.GetFields();
            List<string> propValue = new List<string>();
            foreach (var field in fields)
            {
                // GetValue with a null target reads static or const fields; a field whose value is
                // not a string adds null to the list.
                string v=field.GetValue(null) as string;
                propValue.Add(v);
            }
            // Only the label changes, and the stored value stays the raw field value. For example,
            // picking the entry shown as 生命上限 stores 生命, which CheckHpEpType still accepts.
            var list= propValue.ToArray().Select(x=>new ValueDropdownItem(x=="生命"?"生命上限" 
                : x=="内力"? "内力上限" : x,x));
            foreach (var item in list)
            {
                yield return item;
            }
            // These four are appended after the reflected entries, so they always come last in the
            // dropdown.
            yield return new ValueDropdownItem("等级","等级");
            yield return new ValueDropdownItem("实战经验","实战经验");
            yield return new ValueDropdownItem("性格立场","性格立场");
            yield return new ValueDropdownItem("价值立场","价值立场");
        }
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
        
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
