/*
 * Node that records a Tag: activation notifies a static hook, runs the base activation, then
 * continues through OutPort and returns itself.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class WriteStringNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort OutPort;

        [LabelWidth(26)] public string Tag;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "添加标记";
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // The base hook still runs, but its returned node is ignored, and the static hook sees
            // Tag before the flow moves on.
            base.OnActive();
            Continue(nameof(OutPort));
            return this;
        }
        public delegate void ONACTIVE(WriteStringNode self);
    }
}
