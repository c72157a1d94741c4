/*
 * Story action that switches snow on or off per SnowCreate. It passes itself to the static
 * OnPlayAction and then runs the base OnPlay. Skip replays OnPlay, so the setting is applied even
 * when skipped.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    // 下雪
    [System.Serializable]
    public class WeatherSnowNode : ActiveBaseNode
    {
        [LabelText("开关")]
        public bool SnowCreate = false;

        public delegate void ONPLAY(WeatherSnowNode self);

        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "下雪";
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
