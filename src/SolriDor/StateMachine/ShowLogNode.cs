using System;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ShowLogNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(ShowLogNode self);
        [LabelText("日志key"), LabelWidth(48), OnValueChanged("OnLogKeyChanged")]
        public string logKey = "";
        [NonSerialized, ShowInInspector, LabelText(""), EnableIf("@false"), MultiLineProperty(2)]
        private string logMsg = "";
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "显示一条日志";

            OnLogKeyChanged();
            base.Init();
        }
        private void OnLogKeyChanged()
        {
            logMsg = "";
            if (logKey.Length > 0)
            {
                logMsg = StoryDefaultNode.GetStringAction?.Invoke(logKey);
            }
        }
#endif
    }
}
