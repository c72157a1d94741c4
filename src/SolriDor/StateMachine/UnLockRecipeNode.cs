using System;
using GamePlugins.Extension;
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class UnLockRecipeNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public static ONITEMIDCHANGED OnItemIDChangedAction;
        public delegate void ONITEMIDCHANGED(UnLockRecipeNode self);
        public delegate void ONRESULT(UnLockRecipeNode self);
        [NonSerialized, LabelText(""), GUIColor("ItemColor"), OnValueChanged("OnItemNameChanged"), ShowInInspector]
        public string ItemName = "查不到道具";
        [NonSerialized, HideInInspector]
        public UnityEngine.Color ItemColor = UnityEngine.Color.white;
        [OnValueChanged("OnItemIDChanged")]
        public int ItemID = 0;

#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "激活合成配方";

            OnItemIDChanged();
            base.Init();
        }
#endif
        private void OnItemNameChanged() { OnItemIDChanged(); }
        private void OnItemIDChanged()
        {
            OnItemIDChangedAction?.Invoke(this);
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
