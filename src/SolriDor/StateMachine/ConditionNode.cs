/*
 * Abstract base for condition nodes that are linked through ConditionPort ports, with stateIn as
 * the input and state as the output. A condition holds when at least one path of connected
 * condition nodes in the chosen direction holds. CheckAllConnectNode and CheckAllExceptSelf
 * recurse along that path and can record it in a list. CheckConditionLineWithType searches for a
 * node of a given type and then requires its chains on both sides to succeed. The recursive walks
 * keep no visited set, so OnCreateConnection undoes any new link that would close a loop among
 * condition nodes.
 */
using XNode;
using System;
using System.Collections.Generic;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 条件节点家族
    /// 连接中存在一条成功的链路即算成功
    /// </summary>
    public abstract class ConditionNode : Node,INodeOnOpen
    {
        /// <summary>
        /// Accepts many connections, strictly of the ConditionPort type; the backing value is shown
        /// only while the port is unconnected.
        /// </summary>
        [Input(backingValue = ShowBackingValue.Unconnected,  connectionType = ConnectionType.Multiple, typeConstraint = TypeConstraint.Strict, dynamicPortList = false)]
        [LabelText("")]
        public ConditionPort stateIn;

        [Output(backingValue = ShowBackingValue.Never,  connectionType = ConnectionType.Multiple, typeConstraint = TypeConstraint.Strict, dynamicPortList = false)]
        [LabelText("")]
        public ConditionPort state;


        public virtual void OnOpen()
        {
            Init();
        }


       /// <summary>
       /// 获取链接节点的布尔值
       ///  检查指定方向的连接节点中 是否存在布尔值为【真】的链路
       /// </summary>
       /// <param name="line">记录成功链路上的节点</param>
       /// <returns></returns>
        public bool CheckAllExceptSelf(NodePort.IO io,List<ConditionNode> line = null)
        {
            List<NodePort> ports = null;
            // Output walks forward from state, and Input walks backward from stateIn.
            if (io == NodePort.IO.Output)
            {
                ports = GetOutputPort("state").GetConnections(true);
            }
            else
            {
                ports = GetInputPort("stateIn").GetConnections(true);
            }

            // With no neighbors on that side the path ends here and counts as a success.
            if (ports.Count > 0)
            {
                // Exists stops at the first neighbor that succeeds, so line records only that one
                // path.
                return ports.Exists(n =>
                {
                    // A neighbor that is not a ConditionNode counts as a success and ends the
                    // path. Example: if A links to B (fails) and to a non-condition node, A's
                    // check is true.
                    if (!(n.node is ConditionNode)) return true;
                    return (n.node as ConditionNode).CheckAllConnectNode(io,line);

                });
            }
            else
            {
                return true;
            }
        }


        public virtual bool CheckAllConnectNode(NodePort.IO io,List<ConditionNode> line = null)
        {
            // The node is added before the recursion and removed if it fails, so after a true
            // result line holds the successful path in visit order. Example: A→B→C with C
            // successful gives [A, B, C].
            if (line != null)
            {
                line.Add(this);
            }
           bool state = CheckAllExceptSelf(io, line);
            if(!state)
            {
                if (line != null)
                {
                    line.Remove(this);
                }
            }
            return state;
        }

        /// <summary>
        /// 各自的额外逻辑检查器
        /// </summary>
        /// <param name="extra"></param>
        /// <returns></returns>
        public virtual bool CheckExtra(object[] extra)
        {
            return true;
        }

        /// <summary>
        ///  判断是否存在 指定类型的对象 并判断其余关联的条件是否都成功
        /// </summary>
        /// <param name="conditionType"></param>
        /// <returns></returns>
        public virtual bool CheckConditionLineWithType(Type conditionType,object[] extra, NodePort.IO io,List<ConditionNode> line)
        {
            // The type must match exactly, so subclasses of conditionType do not count; CheckExtra
            // lets each subclass filter further with extra.
            if (GetType() == conditionType && CheckExtra(extra))
            {
                // A matching node must pass both its chain in the search direction and the chain
                // on its opposite side; on failure line drops the nodes this check added.
                int lineCount = line != null ? line.Count : 0;
                bool state = CheckAllConnectNode(io,line)&& CheckAllExceptSelf(io == NodePort.IO.Input ? NodePort.IO.Output : NodePort.IO.Input, line);
                if (!state && line != null)
                {
                    // Truncates back to the saved count. Example: with 2 entries before the check
                    // and 5 after it fails, the 3 added entries are removed.
                    line.RemoveRange(lineCount, line.Count - lineCount);
                }
                return state;
            }
            else if(io == NodePort.IO.Output)
            {
                // A non-matching node forwards the search in the same direction. Unlike
                // CheckAllExceptSelf, a node with no connections yields false here, because Exists
                // over an empty list is false.
                return   GetOutputPort("state").GetConnections(true).Exists(n =>
                {
                    // Other nodes with ConditionPort ports (start, open, random) end the search:
                    // the type is not found through them.
                    return n.node is ConditionNode condition && condition.CheckConditionLineWithType(conditionType,extra, io,line);
                });
            }
            else  return  GetInputPort("stateIn").GetConnections(true).Exists(n =>
                        {
                            return n.node is ConditionNode condition && condition.CheckConditionLineWithType(conditionType,extra, io,line);

                        });
        }


        public Node FindConditionType(Type conditionType,NodePort.IO io)
        {
            // Depth-first search that can return this node itself; the first match in connection
            // order wins.
            if(GetType() == conditionType)
            {
                return this;
            }
            List<NodePort> ports = null;
            if(io == NodePort.IO.Output)
            {
                ports = GetOutputPort("state").GetConnections(false);
            }else
            {
                ports = GetInputPort("stateIn").GetConnections(false);
            }
            if (ports == null) return null;

            Node node = null;
            foreach (var item in ports)
            {
               // A neighbor that is not a ConditionNode gives null through ?. and is skipped.
               node = (item.node as ConditionNode)?.FindConditionType(conditionType, io);
                if(node != null)
                {
                    return node;
                }
            }
            return null;
        }

        public override  void OnCreateConnection(NodePort from, NodePort to)
        {
            // The loop check runs only when the link actually exists; if the new link would close
            // a loop, it is undone and a warning names both nodes.
            if ( from.IsConnectedTo(to) && CheckErrorCloseLoop(from, to))
                {
                     from.Disconnect(to);
                     UnityEngine.Debug.LogWarningFormat("<color=#78641E>事件条件</color>禁止闭环! 从 [{0}] 连接到 [{1}] 已取消", from.node.name, to.node.name);
                 }

        }

        /// <summary>
        /// 只有条件节点连接在一起才会检查
        /// </summary>
        /// <param name="checkPort"></param>
        /// <param name="linkPort"></param>
        /// <returns></returns>
        private bool CheckErrorCloseLoop(NodePort checkPort, NodePort linkPort)
        {
            // Reaching the node of checkPort means the new link closes a loop. Otherwise the walk
            // continues away from it along the link's direction: past an input, through that
            // node's outputs; past an output, through its inputs. Example: with B→C→A existing,
            // linking A.state to B.stateIn visits B, then C, then A, and returns true.
            if (checkPort.node == linkPort.node) return true;
            List<NodePort> ports = null;

            if (linkPort.IsOutput)
            {
                ports = linkPort.node.GetPort("stateIn")?.GetConnections(false);
            }
            else
            {
                ports = linkPort.node.GetPort("state")?.GetConnections(false);
            }

            // A node that lacks the named port gives null through GetPort?.; that ends this branch
            // of the walk with no loop found.
            if (ports == null) return false;

            foreach (var item in ports)
            {
                // Only condition nodes are followed, so a path through any other node type never
                // counts as a loop.
                if (item.node is ConditionNode)
                {
                    if (CheckErrorCloseLoop(checkPort, item)) return true;
                }
            }
            return false;
        }
    }
}
