using System;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class FactionUniqueNpcDeadNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public delegate void ONRESULT(FactionUniqueNpcDeadNode self);
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged("OnFactionNameChanged")]
        private string FactionName = "查不到势力";

        [LabelText("势力ID"), OnValueChanged("OnFactionIDChanged")]
        public int FactionID = 0;

        public override void OnResult() 
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "势力所有独特NPC死亡";

            OnFactionNameChanged();
            base.Init();
        }
        private void OnFactionNameChanged() { OnFactionIDChanged(); }
        private void OnFactionIDChanged()
        {
            ResultBaseNode.OnFactionIDChangedAction?.Invoke(FactionID, out FactionName);
        }
#endif
    }
}
