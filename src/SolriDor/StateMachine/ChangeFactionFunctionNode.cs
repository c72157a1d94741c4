/*
 * Result node that names only a faction by FactionID, and OnResult passes it to a static hook. Its
 * read-only name comes from the shared faction lookup hook and is refreshed on Init and after
 * edits to either field.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeFactionFunctionNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "势力被灭";
            OnFactionNameChanged();
            base.Init();
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
        /// <summary>
        /// Editing the name field starts a fresh lookup from FactionID, so typed text is replaced
        /// by the hook's result.
        /// </summary>
        void OnFactionNameChanged()
        {
            OnFactionIDChanged();
        }
        void OnFactionIDChanged()
        {
            // With no hook registered, FactionName keeps its default not-found text.
            OnFactionIDChangedAction?.Invoke(FactionID, out FactionName);
        }
        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged(nameof(OnFactionNameChanged))]
        private string FactionName = "查不到势力";

        [LabelText("势力ID"), OnValueChanged(nameof(OnFactionIDChanged))]
        public int FactionID = 0;

        public delegate void ONRESULT(ChangeFactionFunctionNode self);
    }
}
