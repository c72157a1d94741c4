/*
 * Story action that starts or stops rain. It passes itself to the static OnPlayAction and then
 * runs the base OnPlay, and Skip replays OnPlay so the weather change still applies. The inspector
 * shows the amount only when starting rain and the instant-stop option only when stopping it.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    // 下雨
    [System.Serializable]
    public class WeatherRainNode : ActiveBaseNode
    {
        [LabelText("开关")]
        public bool RainCreate = false;

        /// <summary>
        /// Range 0 to 1 per its label. It is shown only when RainCreate is on and is passed on
        /// unchanged.
        /// </summary>
        [LabelText("雨量(0-1)")]
        [ShowIf("@RainCreate", true)]
        public float rainPowerValue = 1;

        /// <summary>
        /// Only shown when RainCreate is off, that is, when the node stops rain.
        /// </summary>
        [LabelText("立即停止")]
        [ShowIf("@(RainCreate == false)", true)]
        public bool InstantStop = false;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(WeatherRainNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "下雨";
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
