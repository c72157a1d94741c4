/*
 * Story action that shows or hides the player character. OnPlay passes the node to the static
 * OnPlayAction, if one is set, and then runs the base OnPlay. Skip replays OnPlay, so a skipped
 * node still applies its visibility change.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    // 显示隐藏主角
    [System.Serializable]
    public class PlayerVisibleNode : ActiveBaseNode
    {
        [LabelText("")]
        [EnumToggleButtons]
        public Mode mode = Mode.显示;

        public enum Mode
        {
            显示, 隐藏
        }

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(PlayerVisibleNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "玩家显隐";
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        public override void Skip()
        {
            OnPlay();
        }
    }
}
