/*
 * Node that stores a hearsay text Key: activation notifies a static hook, runs the base
 * activation, then continues through OutPort. In the editor, Tip previews the text that GetString
 * resolves for Key.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class WriteHearsayNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;

        [LabelText("传闻内容Key"), OnValueChanged(nameof(OnChangeKey))]
        public string Key = "";

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;
        [NonSerialized, ShowInInspector, DisableIf("@true"), LabelText(""), MultiLineProperty(2)]
        string Tip;
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "添加传闻";
            OnChangeKey();
        }

        void OnChangeKey()
        {
            // Refreshed on Init and on every Key edit; it is null when no string hook is
            // registered.
            Tip = GetString(Key);
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // The base result is discarded, and this node always returns itself after continuing.
            base.OnActive();
            Continue(nameof(OutPort));
            return this;
        }
        public delegate void ONACTIVE(WriteHearsayNode self);
    }
}
