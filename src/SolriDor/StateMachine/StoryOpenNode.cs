/*
 * Second step of a story graph: enter takes the head node's startPort, and next leads on to the
 * start-play node. What it shows depends on the head's taskLineType, which is read from the
 * graph's headnode each time the inspector evaluates a ShowIf or label. OnActive does nothing
 * here.
 */
using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary> 开放节点 </summary>
    [Serializable]
    [Node.NodeTint(100, 70, 70)]
    [Node.NodeWidth(160)]
    public class StoryOpenNode : StoryDefaultNode
    {
        [Input(connectionType = ConnectionType.Override,typeConstraint = TypeConstraint.Strict)]
        [LabelText("")]
        public StoryHeadAloneNodePort enter;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)]
        [LabelText("@GetExitConditionsName()")]
        [ShowIf("@IsHeadHunterType()")]
        public ConditionPort exitConditions;
        //放置条件
        [Input(typeConstraint = TypeConstraint.Strict)]
        [LabelText("设置条件")]
        [ShowIf("@IsHeadHunterType()")]
        public ConditionPort conditions;
        /// <summary>
        /// Shown only under a Cab head; defaults to 0.
        /// </summary>
        [ShowIf("@IsHeadCabType()")]
        [LabelText("权重")]
        [LabelWidth(26)]
        public int CabRatio = 0;
        [Output(backingValue = ShowBackingValue.Never, connectionType = ConnectionType.Override,typeConstraint = TypeConstraint.Strict)]
        [LabelText("")]
        public StoryOpenAloneNodePort next;
        
        bool IsHeadCabType()
        {
            if ((graph as StoryGraph).headnode != null)
            {
                return (graph as StoryGraph).headnode.taskLineType == StoryHeadInfoNode.TaskLineType.Cab;
            }
            return false;
        }
        
        protected override void Init()
        {
            if (name.Length <= 0) name = "玩家获知事件";
            base.Init();
        }
        /// <summary>
        /// Cab heads get the short label; every other type, and a graph without a head, gets the
        /// longer one.
        /// </summary>
        string GetExitConditionsName()
        {
            if ((graph as StoryGraph).headnode != null)
            {
                if ((graph as StoryGraph).headnode.taskLineType == StoryHeadInfoNode.TaskLineType.Cab)
                {
                    return "关闭";
                }
            }
            return "(获知前)关闭";
        }
        /// <summary>
        /// Despite its name, returns true for every head type except Hunter, and also when the
        /// graph has no head, so both condition ports appear in those cases.
        /// </summary>
        bool IsHeadHunterType()
        {
            if ((graph as StoryGraph).headnode != null)
            {
                return (graph as StoryGraph).headnode.taskLineType != StoryHeadInfoNode.TaskLineType.Hunter;
            }
            return true;
        }
        public override void OnActive()
        {

        }

    }
}
