/*
 * Riddle node: activation passes the node, with its groupName and riddleCount, to a static hook
 * and then defers to the base activation. The flow waits at this node until OnResultAction reports
 * the outcome, which continues through OutPortWin or OutPortFail.
 */
using System;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class SolveRiddlesNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;

        [GamePlugins.InspectorEnhance.LabelText("题库")]
        public string groupName;
        [GamePlugins.InspectorEnhance.LabelText("题目数量")]
        public int riddleCount;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("成功")]
        public DialogNodePort OutPortWin;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("失败")]
        public DialogNodePort OutPortFail;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "答题";
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }

        /// <summary>
        /// An instance method, separate from the static hooks: the code holding the node calls it
        /// with the outcome, and true continues through OutPortWin while false continues through
        /// OutPortFail.
        /// </summary>
        public void OnResultAction(bool isWin)
        {
            if (isWin)
            {
                Continue(nameof(OutPortWin));
            }
            else
            {
                Continue(nameof(OutPortFail));
            }
        }

        public delegate void ONACTIVE(SolveRiddlesNode self);
    }
}
