/*
 * Story action that plays a sound effect by name. It passes itself to the static OnPlayAction and
 * then runs the base OnPlay; Skip is not overridden.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    //音效
    [System.Serializable]
    public class SoundNode : ActiveBaseNode
    {
        /// <summary>
        /// Passed to the handler as is; an empty or null value is not checked here.
        /// </summary>
        [LabelText("音效名")]
        public string path;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(SoundNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "音效";
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }
    }
}
