using System;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class StoryCloseNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(StoryCloseNode self);
        [LabelText("事件名")]
        public string GraphName;

#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "事件关闭";

            base.Init();
        }
#endif
        public override void OnResult() 
        {
            OnResultAction?.Invoke(this);
        }
    }
}
