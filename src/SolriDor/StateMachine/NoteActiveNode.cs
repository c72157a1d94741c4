/*
 * Defines a pass-through graph node that hands itself to the static OnActiveAction handler and
 * then immediately continues along its single output.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 记事本
    /// </summary>
    [Serializable, NodeWidth(100)]
    public class NoteActiveNode : HappenBaseNode
    {
        public delegate void ONACTIVE(NoteActiveNode self);
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;

        protected override void Init()
        {
            if (name.Length <= 0) name = "写入记事本";
        }
        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // The base result is discarded; the handler runs first, then flow moves on through
            // OutPort, and the node itself is returned.
            base.OnActive();
            Continue("OutPort");
            return this;
        }
        
    }
}
