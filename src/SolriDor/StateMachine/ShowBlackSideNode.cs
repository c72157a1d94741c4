/*
 * Story action that shows or hides the top and bottom black bars. OnPlay invokes only the static
 * OnPlayAction, without the base OnPlay. Skip invokes SkipAction and then base.Skip.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    [System.Serializable]
    public class ShowBlackSideNode : ActiveBaseNode
    {
        public enum COMMAND
        {
            Show, Hide
        }

        [LabelText("显隐")]
        public COMMAND command;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(ShowBlackSideNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        /*从 Load 调用全局委托*/
        public delegate void SKIP(ShowBlackSideNode self);

        /*自身 Skip 调用的 Action*/
        public static SKIP SkipAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "上下黑边";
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
