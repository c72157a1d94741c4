/*
 * Result node holding an icon ID and a show flag; OnResult passes the whole node to a static hook,
 * which reads those fields.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class CabIconVisibleNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;

        [LabelText("图标ID"), LabelWidth(48)]
        public int iconID = 0;
        [LabelText("显示"), LabelWidth(48)]
        public bool isShow = false;
        /// <summary>
        /// Shown in the inspector only while isShow is true; its value stays serialized when isShow
        /// is cleared.
        /// </summary>
        [LabelText("未到过也显示"), ShowIf("@isShow",true)]
        public bool instantShow = false;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "马车地图显隐图标";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        public delegate void ONRESULT(CabIconVisibleNode self);
    }
}
