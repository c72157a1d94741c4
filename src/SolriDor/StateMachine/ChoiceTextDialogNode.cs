/*
 * Defines a story choice node with a dialog input, condition inputs and a result output, each
 * taking multiple strictly typed connections. Init gives an unnamed node a default name and makes
 * it a save node, while ConditionSuccess holds per-play state that ClearData sets back to false.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 选择肢：选择中的一项，存档点；多个选择肢可以并列在同一个输出上
    /// </summary>
    [Serializable, NodeTint(50, 105, 135)]
    public class ChoiceTextDialogNode : HappenBaseNode
    {
        [Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort choicePort;

        [Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), HorizontalGroup("1", 100),
         LabelText("此项生效的条件"), LabelWidth(100)]
        public StoryDefaultNode.ConditionPort conditionPort;

        /// <summary>
        /// Not serialized: set during play, reset by ClearData.
        /// </summary>
        [NonSerialized]
        public bool ConditionSuccess = false;

        [Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("结果")]
        public DialogNodePort onChoicePort;

        protected override void Init()
        {
            // Only an empty name is replaced, so a name already set survives Init.
            if (name.Length <= 0) name = "选择肢";
            IsSaveNode = true;
        }

        public void ClearData()
        {
            ConditionSuccess = false;
        }
    }
}
