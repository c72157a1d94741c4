/*
 * Node reached from StoryOpenNode.next that exposes play, close and force-finish ports. Which
 * ports show depends on the head's taskLineType: Cab heads hide the condition ports and repeat
 * settings, and Hunter heads add the hunter-clear port. CheckCloseCondition evaluates the
 * conditions wired to exitConditions. OnActive and ClearHunter hand work to static delegates
 * assigned elsewhere, so one handler serves all instances and nothing happens while it is null.
 */
using System;
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    /// <summary> 开始播放节点(队伍到达节点的时刻,检查条件)</summary>
    [Serializable]
    [Node.NodeTint(100, 70, 70)]
    [Node.NodeWidth(160)]
    public class StoryStartPlayNode : StoryDefaultNode
    {
        [Input(connectionType = ConnectionType.Override,typeConstraint = TypeConstraint.Strict)]
        [LabelText("")]
        public StoryOpenAloneNodePort enter;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)]
        [LabelText("@GetExitName()")]
        [ShowIf("@IsHeadCabType() == false")]
        public ConditionPort exitConditions;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)]
        [LabelText("@GetForcePortText()")]
        [ShowIf("@IsHeadCabType() == false")]
        public ConditionPort forceFinish;
        //放置条件
        [Input(typeConstraint = TypeConstraint.Strict)]
        [LabelText("@GetPlayName()")]
        [ShowIf("@IsHeadCabType() == false")]
        public ConditionPort conditionPort;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)]
        [LabelText("播放")]
        public DialogNodePort playPort;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)]
        [LabelText("悬赏清理")]
        [ShowIf("@IsHeadHunterType()")]
        public DialogNodePort hunterClearPort;
        
        [LabelText("可重复播放")]
        [LabelWidth(64)]
        [ShowIf("@IsHeadCabType() == false")]
        public bool repeatTask = false;
        /// <summary>
        /// Shown only when repeatTask is on and the head is not Cab.
        /// </summary>
        [LabelText("最小间隔(刻)")]
        [ShowIf("@(repeatTask && IsHeadCabType() == false)")]
        public int MinTimeDiv = 0;
        /// <summary>
        /// Returns the same label for every head type.
        /// </summary>
        string GetExitName()
        {
            if (IsHeadHunterType())
            {
                
            }
            
            return "(获知后)关闭";
        }
        
        bool IsHeadCabType()
        {
            if ((graph as StoryGraph).headnode != null)
            {
                return (graph as StoryGraph).headnode.taskLineType == StoryHeadInfoNode.TaskLineType.Cab;
            }
            return false;
        }
        string GetPlayName()
        {
            if (IsHeadHunterType())
            {
                
            }
            return "播放的条件";
        }
        /// <summary>
        /// Unlike StoryOpenNode's method of the same name, this returns true only for a Hunter
        /// head, and false when the graph has no head.
        /// </summary>
        bool IsHeadHunterType()
        {
            if ((graph as StoryGraph).headnode != null)
            {
                return (graph as StoryGraph).headnode.taskLineType == StoryHeadInfoNode.TaskLineType.Hunter;
            }
            return false;
        }
        protected override void Init()
        {
            if (name.Length <= 0) name = "玩家进入事件";
            base.Init();
        }
        /// <summary>
        /// Example: repeatTask on with a Hunter head gives the deliverable wording; repeatTask off
        /// gives the unused label whatever the head type.
        /// </summary>
        string GetForcePortText()
        {
            if (repeatTask)
            {
                if (IsHeadHunterType())
                {
                    return "跳出的条件(可交付)";
                }
                return "跳出的条件(算完成)";
            }
            return "无用(非重复播放)";
        }
        /// <summary>
        /// Looks the port up by its field name, so renaming exitConditions breaks this. It returns
        /// true at the first connected ConditionNode whose CheckAllConnectNode(Output) passes,
        /// skips other node types, and returns false when nothing is connected.
        /// </summary>
        public bool CheckCloseCondition()
        {
            var check = false;
            NodePort exitports = GetPort("exitConditions");
            if (exitports.GetConnections().Count > 0)
            {
                foreach (NodePort connect in exitports.GetConnections())
                {
                    if (!(connect.node is ConditionNode ifHasCondition)) continue;
                    if (!ifHasCondition.CheckAllConnectNode(XNode.NodePort.IO.Output)) continue;
                    check = true;
                    break;
                }
            }
            return check;
        }
    
        public delegate void ONACTIVE(StoryStartPlayNode self);
        public delegate void CLEARHUNTER(StoryStartPlayNode self);

        /// <summary>
        /// Static, so one handler serves every node of this type, and assigning a new one replaces
        /// the previous handler.
        /// </summary>
        public static ONACTIVE OnActiveAction;
        public static CLEARHUNTER ClearHunterAction;
        public override void OnActive()
        {
            OnActiveAction ?.Invoke(this);
        }
        
        public void ClearHunter()
        {
            // Non-Hunter heads return before the delegate runs, so the handler only ever sees
            // Hunter-type nodes.
            if(!IsHeadHunterType()) return;
            ClearHunterAction ?.Invoke(this);
        }

    
    }

}
