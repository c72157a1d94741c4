/*
 * A result node that changes one team-wide attribute. Its dropdown lists the string values of
 * TeamPropStr's public fields, read by reflection, with each used as both label and stored value.
 * Because usePercent is hidden in the inspector, only the flat Num field shows unless the flag is
 * set elsewhere. Firing the result passes the node to the static OnResultAction.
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
    public class ChangeTeamPropertyNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeTeamPropertyNode self);
        public static ONRESULT OnResultAction;

        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变队伍属性";
            base.Init();
        }
        /// <summary>
        /// A DropdownHeight of 40 keeps this popup much shorter than the character property list.
        /// </summary>
        [LabelText("属性选择"), ValueDropdown("GetPropertyType", DropdownHeight = 40)]
        public string propertyType = "";
        [LabelText("按比例"),HideInInspector]
        public bool usePercent = false;
        [LabelText("值(+/-)"),ShowIf("@usePercent == false")]
        public int Num=0; //加的点数改变量
        [LabelText("系数(-1到1)"),ShowIf("@usePercent == true")]
        public float Per = 1;
        public IEnumerable<ValueDropdownItem> GetPropertyType()
        {
            Type propType = typeof(TeamPropStr); //获取 TeamPropStr 中的字段信息
            FieldInfo[] fields = propType.GetFields();
            List<string> propValue = new List<string>();
            foreach (var field in fields)
            {
                // GetValue with a null target reads static or const fields; non-string values
                // become null entries.
                string v=field.GetValue(null) as string;
                propValue.Add(v);
            }
            var list= propValue.ToArray().Select(x=> new ValueDropdownItem(x,x));
            foreach (var item in list)
            {
                yield return item;
            }
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
