/*
 * Story action that shows or hides a black screen over timeAni seconds, with the fade carried out
 * by static handlers that game code sets. OnPlay invokes only OnPlayAction, without the base
 * OnPlay. Skip invokes SkipAction and then base.Skip.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    //黑幕
    [System.Serializable]
    public class ScreenDarkerNode : ActiveBaseNode
    {
        public enum Mode
        {
            Show, Hide
        }

        [EnumToggleButtons]
        public Mode mode = Mode.Show;
        /// <summary>
        /// Fade duration in seconds, passed to the handlers through the node.
        /// </summary>
        [LabelText("渐变用时(秒)")]
        public float timeAni = 1f;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(ScreenDarkerNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        /*从 Load 调用全局委托*/
        public delegate void SKIP(ScreenDarkerNode self);

        /*自身 Skip 调用的 Action*/
        public static SKIP SkipAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "黑屏";
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
        }

        public override void Skip()
        {
            SkipAction?.Invoke(this);
            base.Skip();
        }
    }
}
