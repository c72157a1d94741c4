using System;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class StoryTimeOutNode : ResultBaseNode
    {
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "事件逾期";
            base.Init();
        }
#endif    
    }
}
