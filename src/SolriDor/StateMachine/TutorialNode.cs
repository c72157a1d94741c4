/*
 * Tutorial node that lists resource names: activation hands the node to a static hook and then
 * returns the base activation result. The node does not continue by itself, so OutPort and
 * PrizePort are left for other code to follow.
 */
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class TutorialNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;

        [LabelText("资源名(不带后缀)")]
        public string[] resources;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("关闭引导界面后")]
        public DialogNodePort OutPort;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), GUIColor(100.0f / 255.0f, 1, 100.0f / 255.0f), LabelText("奖励(看完后自动结算)")]
        public DialogNodePort PrizePort;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "新手引导";
        }

        /// <summary>
        /// The static hook runs first, then the shared base hook, whose returned node becomes the
        /// result.
        /// </summary>
        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }
        public delegate void ONACTIVE(TutorialNode self);
    }
}
