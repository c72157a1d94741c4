/*
 * Story action that shakes the screen for duration seconds at the given strength. It passes itself
 * to the static OnPlayAction and then runs the base OnPlay. Skip is not overridden, so skipping
 * follows the base behaviour.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    //震屏
    [System.Serializable]
    public class ShakeScreenNode : ActiveBaseNode
    {
        [LabelText("持续时间(秒)")]
        public float duration = 1f;

        [LabelText("强度")]
        public float strength = 0.3f;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(ShakeScreenNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "震屏";
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }
    }
}
