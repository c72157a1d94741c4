/*
 * Pass-through node: activation notifies a static hook, continues through OutPort right away and
 * returns null, so the flow never stops here.
 */
using System;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeWidth(150)]
    public class TimeLimitCancelNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;
        
        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort OutPort;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "取消时效逾期分支";
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // The hook runs before the flow advances, and Continue ignores its argument, so null
            // still leaves through OutPort.
            Continue(null);
            return null;
        }
        public override void Continue(string continuePort = null)
        {
            base.Continue(nameof(OutPort));
        }
        public delegate void ONACTIVE(TimeLimitCancelNode self);
    }
}
