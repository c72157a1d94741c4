/*
 * Result node that changes a faction relation: FactionID picks the faction, and changedMode
 * chooses between 增减 and 指定 for Num. The display name is looked up through a shared hook on Init
 * and on every edit.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeFactionFameNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public enum mode { 增减, 指定};

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "改变势力关系";
            OnFactionNameChanged();
            base.Init();
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        void OnFactionNameChanged()
        {
            OnFactionIDChanged();
        }
        void OnFactionIDChanged()
        {
            // The hook must assign FactionName as an out value; with no hook registered, the field
            // keeps its previous text, which starts as the not-found default.
            OnFactionIDChangedAction?.Invoke(FactionID, out FactionName);
        }
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged(nameof(OnFactionNameChanged))]
        private string FactionName = "查不到势力";

        [LabelText("势力ID"), OnValueChanged(nameof(OnFactionIDChanged))]
        public int FactionID = 0;

        [LabelText(""), HorizontalGroup(0, 0, 0, 0, LabelWidth = 30)]
        public mode changedMode = mode.增减;
        [LabelText(""), HorizontalGroup(0, 0, 0, 0)]
        public int Num = 0;
        public delegate void ONRESULT(ChangeFactionFameNode self);
    }
}
