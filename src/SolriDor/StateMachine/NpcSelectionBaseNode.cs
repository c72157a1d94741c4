using UnityEngine;
using GamePlugins.InspectorEnhance;
using System;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace SolriDor.StateMachine
{
    [Serializable]
    public class NpcSelectionBaseNode : ActiveBaseNode
    {
        public enum SelectionMode
        {
            ID,
            Team
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText(text: ""), PropertyOrder(-1)]
        [ShowIf(nameof(ShowMode))]
        protected SelectionMode mode = SelectionMode.ID;

        public virtual bool ShowMode()
        {
            return true;
        }

        public SelectionMode GetMode()
        {
            return mode;
        }
        
        
    }
}
