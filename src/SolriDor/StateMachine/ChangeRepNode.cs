/*
 * A result node that carries a signed change to reputation points and, when fired, passes itself
 * to the static OnResultAction; an unnamed node gets a default title in Init.
 */
using System;
using DG.Tweening;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable,DisallowMultipleNodes(0)]
    public class ChangeRepNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeRepNode self);
        public static ONRESULT OnResultAction;
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变名声点数";
            base.Init();
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [LabelText("数量(+/-)")]
        public int Num=0;
    }
}
