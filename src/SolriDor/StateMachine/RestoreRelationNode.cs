/*
 * Defines a graph node with one input and two outputs, one labelled for an item being consumed and
 * one for no consumption. Activation passes the node to the static OnActiveAction handler and
 * returns the base result; the node picks no output itself.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 关系界面恢复
    /// </summary>
    [Serializable]
    public class RestoreRelationNode : HappenBaseNode
    {
        public delegate void ONACTIVE(RestoreRelationNode self);
        /// <summary>
        /// Static, so one handler serves every instance.
        /// </summary>
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;

        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("消耗道具")]
        public DialogNodePort OutPortCost;

        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("未消耗")]
        public DialogNodePort OutPortCancel;

        protected override void Init()
        {
            if (name.Length <= 0) name = "关系恢复界面";
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }
    }
}
