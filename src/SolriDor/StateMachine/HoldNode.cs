/*
 * Defines a story node with one strictly typed input and one output; Init gives an unnamed node a
 * default name and makes it a save node. Callers raise, reset and read its counter through
 * INodeActiveTimes, and the counter is not serialized, so it lives only in memory.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 保持节点：存档点，记录被激活的次数
    /// </summary>
    [Serializable]
    public class HoldNode : HappenBaseNode, INodeActiveTimes
    {
        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;

        [NonSerialized, HideInInspector]
        public int ActiveTimes = 0;

        protected override void Init()
        {
            if (name.Length <= 0) name = "保持节点";
            IsSaveNode = true;
        }

        public void addTimes()
        {
            // The count has no upper bound: past int.MaxValue it wraps to a negative number in an
            // unchecked context.
            ActiveTimes++;
        }

        public void clearTimes()
        {
            ActiveTimes = 0;
        }

        public int getTimes()
        {
            return ActiveTimes;
        }
    }
}
