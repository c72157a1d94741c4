using System;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class StoryFailNode : ResultBaseNode
    {
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "事件失败";
            base.Init();
        }
#endif
    }
}
