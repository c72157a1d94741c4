/*
 * A result node that changes a custom variable named by TagName. It either adds or sets Num, or
 * scales by the factor Per when usePercent is on. The node only stores these settings; firing it
 * passes it to the static OnResultAction, which applies them.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]

    public class ChangeTagNumNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeTagNumNode self);
        public static ONRESULT OnResultAction;
        [LabelText("变量名"),LabelWidth(38)]
        public string TagName;
        protected override void Init()
        {
            if (!(name.Length>0))name = "设置自定义变量";
            base.Init();
        }
        
        public enum mode
        {
            增减,
            指定
        }
        
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [LabelText("按比例(向下取整)"),LabelWidth(98)]
        public bool usePercent = false;
        /// <summary>
        /// Hidden in percentage mode, where changedMode and Num are not shown but stay stored.
        /// </summary>
        [HorizontalGroup(LabelWidth = 30),LabelText(""),ShowIf("@usePercent == false")]
        public mode changedMode = mode.增减;
        [HorizontalGroup,LabelText(""),ShowIf("@usePercent == false")]
        public int Num=0;
        [LabelText("系数(-1为全扣)"),ShowIf("@usePercent == true")]
        public float Per = -1;
    }
}
