/*
 * Defines a pass-through graph node holding a Tag string; activation hands the node to the static
 * OnActiveAction handler, then continues through OutPort and returns itself.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 删除标记
    /// </summary>
    [Serializable]
    public class RemoveStringNode : HappenBaseNode
    {
        public delegate void ONACTIVE(RemoveStringNode self);
        public static ONACTIVE OnActiveAction;

        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;
        [LabelWidth(30)] public string Tag;

        protected override void Init()
        {
            if (name.Length <= 0) name = "删除标记";
        }
        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // The base result is discarded; Continue runs only after the handler has received the
            // node and its Tag.
            base.OnActive();
            Continue("OutPort");
            return this;
        }
    }
}
