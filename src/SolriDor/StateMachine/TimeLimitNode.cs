/*
 * Node that sets up a time limit and then continues at once: activation notifies a static hook and
 * leaves through OutPort. The limit is exposed through GetLimitTime, IsDayUnit and IsNeedToNote,
 * and OnClickGo and OnTimeOut later move the flow through Go or TimeOut. timeUnit drives the
 * inspector: 回合 shows the count and NPC fields and the Go port, while the other units show the
 * note flag.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    // 时效存档点
    [Serializable]
    [Node.NodeWidth(150)]
    public class TimeLimitNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;

        public enum TimeUnit { 刻,天 ,回合 }

        #region 编辑器内显示
        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;

        [HorizontalGroup(0, 0, 0, 0), HideLabel, SerializeField, OnValueChanged(nameof(UpdateTimeUnitName))]
        private TimeUnit timeUnit = TimeUnit.刻;
        [HorizontalGroup(0, 0, 0, 0), HideLabel, LabelWidth(24), SerializeField]
        private int limitTime;

        [LabelText("人数最少"), LabelWidth(50), ShowIf("@timeUnit == TimeUnit.回合")]
        public int numMin = 1;
        [LabelText("人数最多"), LabelWidth(50), ShowIf("@timeUnit == TimeUnit.回合")]
        public int numMax = 1;
        [LabelText("必要NPC"), LabelWidth(50), ShowIf("@timeUnit == TimeUnit.回合")]
        public int needNpcID = 0;
        [LabelText("显示事件"), LabelWidth(50), ShowIf("@timeUnit == TimeUnit.回合")]
        public bool isSlgUIReport = true;

        [HorizontalGroup(0, 0, 0, 0), LabelWidth(24), ShowIf("@timeUnit != TimeUnit.回合"), LabelText("提示")]
        public bool needToNote = false;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("@GetOutPortName()")]
        public DialogNodePort OutPort;
        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("出发"), ShowIf("@timeUnit == TimeUnit.回合", true)]
        public DialogNodePort Go;
        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("逾期")]
        public DialogNodePort TimeOut;
        #endregion

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                // Applies only to unnamed nodes: a StoryGraph defaults to 刻, any other graph to
                // 回合, and the name follows the chosen unit.
                if (graph is StoryGraph)
                {
                    timeUnit = TimeUnit.刻;
                }
                else
                {
                    timeUnit = TimeUnit.回合;
                }
                UpdateTimeUnitName();
            }
            // Set on every Init, so this node is always marked as a save node regardless of any
            // saved value.
            IsSaveNode = true;
        }

        void UpdateTimeUnitName()
        {
            // Runs on every timeUnit edit, so a custom name is replaced by the default name for
            // the new unit.
            if (timeUnit == TimeUnit.回合)
            {
                name = "无追踪事件";
            }
            else
            {
                name = "时效分支";
            }
        }

        string GetOutPortName()
        {
            if (timeUnit == TimeUnit.回合)
            {
                return "继续";
            }
            else
            {
                return "时效内";
            }
        }

        public void OnClickGo()
        {
            // Calls the base Continue directly, because this class's Continue override would send
            // the flow to OutPort instead of Go.
            base.Continue(nameof(Go));
        }
        public void OnTimeOut()
        {
            base.Continue(nameof(TimeOut));
        }

        public bool IsNeedToNote()
        {
            // A limitTime of 999 or more never asks for a note; for example, needToNote true with
            // 天 and 999 returns false.
            return needToNote && limitTime < 999 && timeUnit != TimeUnit.回合;
        }

        public bool IsDayUnit()
        {
            return timeUnit == TimeUnit.天;
        }

        public int GetLimitTime()
        {
            // 刻 and 回合 return limitTime as stored, while 天 is multiplied by 96, so a limitTime of
            // 3 returns 288.
            if(timeUnit == TimeUnit.刻 || timeUnit == TimeUnit.回合)
            {
                return limitTime;
            }
            else return limitTime * 96;
        }
        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            Continue(null);
            return null;
        }

        public override void Continue(string continuePort = null)
        {
            base.Continue(nameof(OutPort));
        }
        public delegate void ONACTIVE(TimeLimitNode self);
    }
}
