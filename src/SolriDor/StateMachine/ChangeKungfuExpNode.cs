/*
 * Holds one amount, labelled as per member, and passes itself to the static OnResultAction handler
 * when OnResult runs.
 */
using System;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeKungfuExpNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeKungfuExpNode self);
        public static ONRESULT OnResultAction;

        /// <summary>
        /// Stored as given; no sign or range check happens in this node.
        /// </summary>
        [LabelText("数量(每人)")]
        public int Num = 0;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "奖励实战经验";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
