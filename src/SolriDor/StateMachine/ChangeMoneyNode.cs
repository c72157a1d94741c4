/*
 * Holds a change to a chosen CurrencyType, as either a flat signed amount or a factor, and
 * OnResult passes it to the static OnResultAction handler.
 */
using System;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeMoneyNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeMoneyNode self);
        public static ONRESULT OnResultAction;

        [LabelText("类型")]
        public CurrencyType type = CurrencyType.Coin;

        [LabelText("按比例")]
        public bool usePercent = false;

        [LabelText("数量(+/-)"), ShowIf("@usePercent == false")]
        public int Num = 0;

        /// <summary>
        /// Defaults to -1, which the label names as deducting everything; shown only when
        /// usePercent is on.
        /// </summary>
        [LabelText("系数(-1为全扣)"), ShowIf("@usePercent == true")]
        public float Per = -1;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变玩家货币";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
