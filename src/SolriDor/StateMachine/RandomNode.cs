/*
 * Defines one weighted option for a random choice, with a condition input and a result output.
 * Activation is delegated entirely to the static OnActiveAction handler, whose returned node
 * becomes the result.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 随机项
    /// </summary>
    [Serializable, NodeTint(50, 105, 135)]
    public class RandomNode : HappenBaseNode
    {
        public delegate Node ONACTIVE(RandomNode self);
        public static ONACTIVE OnActiveAction;

        [Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort choicePort;

        [Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), HorizontalGroup("1", 100),
         LabelText("此项生效的条件"), LabelWidth(100)]
        public StoryDefaultNode.ConditionPort conditionPort;

        [LabelText("权重")]
        public int chance = 0;

        [NonSerialized]
        public bool ConditionSuccess = false;

        [Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Inherited), LabelText("结果")]
        public DialogNodePort onChoicePort;

        protected override void Init()
        {
            if (name.Length <= 0) name = "随机项";
        }

        public override Node OnActive()
        {
            // Without a handler the node yields null instead of the base result.
            if (OnActiveAction == null) return null;
            return OnActiveAction(this);
        }

        public override void Continue(string continuePort = null)
        {
            // The argument is ignored: flow always continues through onChoicePort.
            base.Continue("onChoicePort");
        }
    }
}
