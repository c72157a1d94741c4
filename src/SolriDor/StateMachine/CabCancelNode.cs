/*
 * Result node that carries no data: when its result fires it hands itself to one static hook, and
 * Init gives it a default name when its name is empty.
 */
using System;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class CabCancelNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "马车旅程中断";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        public delegate void ONRESULT(CabCancelNode self);
    }
}
