using System;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class TimeGrowNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(TimeGrowNode self);
        [System.Flags]
        public enum Options : uint
        {
            全部 = uint.MaxValue,
            无 = 0,
            体力 = 1 << 0,
            心情 = 1 << 1,
            野怪重生 = 1 << 2,
        }
        [LabelText("增加(刻)")]
        public int Num = 0;
        [LabelText("影响"), LabelWidth(32)]
        public Options fastForwardOptions = Options.全部;

        public override void OnResult() 
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "时间流逝";

            base.Init();
        }
#endif
    }
}
