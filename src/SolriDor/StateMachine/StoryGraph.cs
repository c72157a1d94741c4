/*
 * Graph asset for one story event. It holds references to three system nodes (head info, open and
 * start play) and allows only one of each. ClearData resets the per-run state of those nodes and
 * of hold, random and choice nodes, and marks _init. AddNode and CopyNode replace forbidden
 * additions with an ErrorMessageNode and reset save IDs on new nodes to 0, meaning no save point.
 * CheckSaveID flags duplicate save IDs, which matters because the lookups by save ID return only
 * the first match.
 */
using GamePlugins;
using System;
using System.Collections.Generic;
using UnityEngine;
using XNode;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{
    [CreateAssetMenu(menuName = "Solridor/事件")]
    public class StoryGraph : NodeGraph
    {
        /// <summary>
        /// Set by AddNode when the matching node is created; ClearData refuses to run while any of
        /// the three is null.
        /// </summary>
        public StoryHeadInfoNode headnode;
        public StoryOpenNode opennode;
        public StoryStartPlayNode startnode;

        /// <summary>
        /// Set to true only by a successful ClearData.
        /// </summary>
        [HideInInspector]
        public bool _init = false;
        [HideInInspector]
        public bool IsDlc = false;


        /// <summary>
        /// Not serialized, so it is lost on reload; runtime code sets and reads it through
        /// SetCurrentNode and GetCurrentNode.
        /// </summary>
        [NonSerialized]
        private HappenBaseNode CurrentNode;

        /// <summary>
        /// 重置脚本数据
        /// </summary>
        /// <returns></returns>
        public bool ClearData()
        {
            // If any system node is missing, a warning is logged and nothing is reset.
            if (headnode == null || opennode == null || startnode == null)
                {
                    Debug.LogWarningFormat(name + "系统节点丢失");
                    return false;
                }
                headnode.clearTimes();
                opennode.clearTimes();
                startnode.clearTimes();
            // Only hold, random and choice nodes carry per-run state to reset; every other node
            // type is left as it is.
            foreach (Node item in nodes)
            {
                if (item is HoldNode)
                {
                    (item as HoldNode).clearTimes();
                }
                else if(item is RandomNode)
                {
                    (item as RandomNode).ConditionSuccess = false;
                }
                else if (item is ChoiceTextDialogNode)
                {
                    (item as ChoiceTextDialogNode).ClearData();
                }

            }
            _init = true;
            return true;
        }
        /// <summary>
        /// 通过存档ID列表匹配对应的结算节点
        /// </summary>
        /// <param name="SaveIDList"></param>
        /// <returns>列表为null时返回null</returns>
        public List<ResultBaseNode> GetResultNodeListBySaveID(List<int> SaveIDList)
        {
            // Zero IDs and IDs that match no node are skipped, so the result can be shorter than
            // the input. Example: [3, 0, 7] with only 3 present gives one node. A repeated ID
            // gives repeated entries.
            if (null == SaveIDList) return null;
            List<ResultBaseNode> list = new List<ResultBaseNode>();
            foreach (int id in SaveIDList)
            {
                if (id == 0) { continue; }
                // Find returns the first result node with that ID in node order.
                var node = nodes.Find(delegate (Node node) {
                    if (node is ResultBaseNode)
                    {
                        ResultBaseNode ch = node as ResultBaseNode;
                        if (ch.SaveID == id)
                            return true;
                    }
                    return false;
                });
                if (node != null) list.Add(node as ResultBaseNode);
            }
            return list;
        }
        /// <summary>
        /// Like the list lookups, this skips 0, the "no save point" value, and returns null for it.
        /// </summary>
        public Node GetNodeBySaveID(int saveID)
        {
            if (saveID == 0) return null;
            // Searches nodes that are ContinueNode, and the first match in node order wins.
            return nodes.Find(delegate (Node node) {
                if (node is ContinueNode)
                {
                    ContinueNode ch = node as ContinueNode;
                    if (ch.SaveID == saveID)
                        return true;
                }
                return false;
            });
        }
        /// <summary>
        /// 通过存档ID列表匹配对应的保持节点
        /// </summary>
        /// <param name="SaveIDList"></param>
        /// <returns>列表为null时返回null</returns>
        public List<HoldNode> GetHoldNodeListBySaveID(List<int> SaveIDList)
        {
            // Same rules as the result lookup: null gives null, and zero or unmatched IDs are
            // skipped.
            if (null == SaveIDList) return null;
            List<HoldNode> list = new List<HoldNode>();
            foreach (int id in SaveIDList)
            {
                if (id == 0) { continue; }
                var node = nodes.Find(delegate (Node node) {
                    if (node is HoldNode)
                    {
                        HoldNode ch = node as HoldNode;
                        if (ch.SaveID == id)
                            return true;
                    }
                    return false;
                });
                if (node != null) list.Add(node as HoldNode);
            }
            return list;
        }
        /// <summary>
        /// 通过存档ID匹配对应的限时节点
        /// </summary>
        /// <param name="saveID"></param>
        /// <returns>找不到节点时返回null</returns>
        public TimeLimitNode GetActiveTimeLimitNode(int saveID)
        {
            // Unlike the other lookups, negative IDs also return null here.
            if (saveID <= 0)
                return null;
            var node = nodes.Find(delegate (Node node) {
                if (node is TimeLimitNode)
                {
                    TimeLimitNode ch = node as TimeLimitNode;
                    if (ch.SaveID == saveID)
                        return true;
                }
                return false;
            });
            return node as TimeLimitNode;
        }

        /// <summary>
        /// 面板添加节点 早一步异常
        /// </summary>
        /// <param name="type"></param>
        public override Node AddNode(Type type)
        {
            Node node = null;
            // Each system type may be added only once. A second attempt adds an ErrorMessageNode
            // naming the existing node and returns it, so the editor always gets a node back.
            if (type == typeof(StoryHeadInfoNode))
            {
                if (headnode == null)
                {
                    node = base.AddNode(type);
                    headnode = node as StoryHeadInfoNode;
                    return node;
                }
                else
                {
                    var er = base.AddNode(typeof(ErrorMessageNode)) as ErrorMessageNode;
                    er.ErrorMessage = $"无法新增\r\n{headnode.name} 只能有一个\r\n(请自行删除此框)";
                    return er;
                }
            }
            else if (type == typeof(StoryOpenNode))
            {
                if (opennode == null)
                {
                    node = base.AddNode(type);
                    opennode = node as StoryOpenNode;
                    return node;
                }
                else
                {
                    var er = base.AddNode(typeof(ErrorMessageNode)) as ErrorMessageNode;
                    er.ErrorMessage = $"无法新增\r\n{opennode.name} 只能有一个\r\n(请自行删除此框)";
                    return er;
                }
            }
            else if (type == typeof(StoryStartPlayNode))
            {
                if (startnode == null)
                {
                    node = base.AddNode(type);
                    startnode = node as StoryStartPlayNode;
                    return node;
                }
                else
                {
                    var er = base.AddNode(typeof(ErrorMessageNode)) as ErrorMessageNode;
                    er.ErrorMessage = $"无法新增\r\n{startnode.name} 只能有一个\r\n(请自行删除此框)";
                    return er;
                }
            }
            else
            {
                // Any other type is added normally, and its save ID is reset to 0 so the new node
                // starts with no save point. The first matching type in the chain wins.
                node = base.AddNode(type);
                if (node is HoldNode)
                {
                    (node as HoldNode).SaveID = 0;
                }
                else	if (node is TimeLimitNode)
                {
                    (node as TimeLimitNode).SaveID = 0;
                }
                else if (node is ResultBaseNode)
                {
                    (node as ResultBaseNode).SaveID = 0;
                }
                else  if (node is ChoiceTextDialogNode)
                {
                    (node as ChoiceTextDialogNode).SaveID = 0;
                }
                return node;
            }
        }

        public override Node CopyNode(Node original)
        {
            // Copying a system node yields an error node instead, which keeps each of them unique.
            if (original is StoryHeadInfoNode || original is StoryOpenNode || original is StoryStartPlayNode)
            {
                var er = base.AddNode(typeof(ErrorMessageNode)) as ErrorMessageNode;
                er.ErrorMessage = $"无法复制\r\n{original.name} 只能有一个\r\n(请自行删除此框)";
                return er;
            }
            else
            {
               var node = base.CopyNode(original);
                // The copy's save ID is reset to 0 so it does not share the original's ID.
                if(node is ContinueNode)
                {
                    (node as ContinueNode).SaveID = 0;
                }
                return node;
            }
        }

        public  void SetCurrentNode(HappenBaseNode node)
        {
            CurrentNode =  node;
        }
        public HappenBaseNode GetCurrentNode()
        {
            return CurrentNode;
        }

        /// <summary>
        /// Reads the save ID from hold, result, time-limit or choice nodes. An ID of 0 is always
        /// accepted because it means no save point.
        /// </summary>
        public bool CheckSaveID(Node node)
        {
            int id = 0;
            if (node is HoldNode)
            {
                id = (node as HoldNode).SaveID;
            }
            else if (node is ResultBaseNode)
            {
                id = (node as ResultBaseNode).SaveID;
            }
            else if (node is TimeLimitNode)
            {
                id = (node as TimeLimitNode).SaveID;
            }   else if (node is ChoiceTextDialogNode)
            {
                id = (node as ChoiceTextDialogNode).SaveID;
            }
            else
            {
                // A null node fails every is test and arrives here, where it returns false without
                // a warning.
                if (node == null) return false;
                Debug.LogWarningFormat("无法识别的类型 {0} (x:{1} y:{2})", node.name, node.position.x, node.position.y);
                return false;
            }
            if (id == 0) return true;

            // Compares against every other node of the four types, across types. Example: a hold
            // node and a result node that both have ID 5 make this return false, with a warning
            // naming the other node.
            foreach (var item in nodes)
            {
                int _id = 0;
                if (item == node) continue;
                if (item is HoldNode)
                {
                    _id = (item as HoldNode).SaveID;
                }
                else if (item is ResultBaseNode)
                {
                    _id = (item as ResultBaseNode).SaveID;
                }
                else if (item is TimeLimitNode)
                {
                    _id = (item as TimeLimitNode).SaveID;
                }  else if (item is ChoiceTextDialogNode)
                {
                    _id = (item as ChoiceTextDialogNode).SaveID;
                }else continue;

                if (_id == id)
                {
                    Debug.LogWarningFormat("存档点ID与 {0} (x:{1} y:{2})重复", item.name, item.position.x, item.position.y);
                    return false;
                }
            }
            return true;
        }
    }
}
