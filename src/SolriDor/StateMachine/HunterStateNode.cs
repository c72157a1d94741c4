using System;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class HunterStateNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(HunterStateNode self);
        public enum HunterTaskState
        {
            [LabelText("自动交付")] 自动交付 = 2,
            [LabelText("可交付")] 可交付 = 6666,
            [LabelText("放弃")] 放弃 = 3,
            [LabelText("关闭")] 关闭 = 4,
        }

        [LabelText("状态")]
        public HunterTaskState HunterState = HunterTaskState.自动交付;
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "改变悬赏状态";

            base.Init();
        }
#endif
    }
}
