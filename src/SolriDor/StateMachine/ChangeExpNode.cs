/*
 * Result node with a single amount, Num; OnResult passes the node to a static hook, and Init names
 * it when its name is empty.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeExpNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变江湖历练";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [LabelText("增加")]
        public int Num=0;

        public delegate void ONRESULT(ChangeExpNode self);
    }
}
