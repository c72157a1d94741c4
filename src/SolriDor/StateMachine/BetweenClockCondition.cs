/*
 * Stores a time window within one day, in 刻 units, from HourStart up to but not including HourEnd,
 * plus a negate flag. The node does not compare times itself; it defers to the static
 * CheckAllConnectNodeAction set by game code. A missing or rejecting handler makes the condition
 * fail, and otherwise the base connection check decides.
 */
using System.Collections.Generic;
using XNode;
using UnityEditor;
using UnityEngine;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    //当时辰在指定范围
    [System.Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class BetweenClockCondition : ConditionNode
    {
        [LabelText("从")]
        [SuffixLabel("刻", true)]
        public int HourStart = 0;

        [LabelText("到(不包含)")]
        [SuffixLabel("刻", true)]
        public int HourEnd = 0;

        [LabelText("取反")]
        public bool Negate = false;

        //来自剧情播放指针传入的参数 available < = >0成功 0时间没到 失败
        public delegate bool CHECKALLCONNECTNODE(BetweenClockCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "判断时辰区间(一天内)";
        }

        /// <summary>
        /// A missing handler returns false here rather than passing, so the window is never treated
        /// as met by default.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }
    }
}
