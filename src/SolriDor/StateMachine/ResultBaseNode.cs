/*
 * Base for story result nodes: it wires a single "InPort"/"OutPort" pair, lets outside code supply
 * prize recording and faction-name lookups through static delegates, and marks every result node
 * as a save node. When a link is created in the editor, OnCreateConnection rejects loops through
 * result nodes and a second result node after the same result port, logging a warning and cutting
 * the new link.
 */
using System;
using XNode;
namespace SolriDor.StateMachine
{
    [Serializable, XNode.Node.NodeTint(20, 120, 40)]
    public class ResultBaseNode : ContinueNode
    {
        /// <summary>
        /// RecordPrize still continues when no handler is set.
        /// </summary>
        public static RECORDPRIZE RecordPrizeAction;
        public delegate void RECORDPRIZE(ResultBaseNode self);

        /// <summary>
        /// Subclasses call this in the editor to fill a faction display name from its ID.
        /// </summary>
        public static ONFACTIONIDCHANGED OnFactionIDChangedAction;
        public delegate void ONFACTIONIDCHANGED(int FactionID, out string FactionName);

        [Input(typeConstraint = TypeConstraint.Inherited), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort InPort;
        [Output(backingValue = ShowBackingValue.Never, typeConstraint = TypeConstraint.Inherited), GamePlugins.InspectorEnhance.LabelText("")]
        public DialogNodePort OutPort;

        protected override void Init()
        {
            // Subclasses set their default name first and then call base.Init.
            IsSaveNode = true;
        }

        public override void Continue(string continuePort = null)
        {
            // The argument is ignored; flow always leaves through "OutPort".
            base.Continue("OutPort");
        }

        public override object GetValue(XNode.NodePort port)
        {
            return null;
        }
        public virtual void RecordPrize()
        {
            RecordPrizeAction?.Invoke(this);
            // Continue runs after the hook.
            Continue();
        }
        public virtual void OnResult()
        { 
        }
        public override void OnCreateConnection(NodePort from, NodePort to)
        {
            var isInvalid = false;
            // The loop test only runs once the link really exists.
            if (from.IsConnectedTo(to) &&
                CheckErrorCloseLoop(from, to))
            {
                isInvalid = true;
                UnityEngine.Debug.LogWarningFormat("<color=#147828>事件结果</color>禁止闭环! 从 [{0}] 连接到 [{1}] 已取消", from.node.name, to.node.name);
            }

            // Applies only to ports on result nodes that have more than one link.
            if (from.node is ResultBaseNode &&
                from.GetConnections(false).Count > 1)
            {
                var count = 0;
                foreach (var nodePort in from.GetConnections(false))
                {
                    if (nodePort.node is ResultBaseNode)
                    {
                        count++;
                    }
                    // With links [dialog, result, result], count reaches 2 at the third and the
                    // new link is cut.
                    if (count > 1)
                    {
                        isInvalid = true;
                        UnityEngine.Debug.LogWarningFormat("<color=#147828>事件结果</color>的后面禁止并列多项结果 {0}", graph.name);
                        break;
                    }
                }
            }

            if (isInvalid)
            {
                // The new link is removed before the base handler runs.
                from.Disconnect(to);
            }

            base.OnCreateConnection(from, to);
        }

        /// <summary>
        /// Walks from linkPort away from checkPort, following only result nodes, and returns true
        /// once it reaches checkPort's node.
        /// </summary>
        private bool CheckErrorCloseLoop(NodePort checkPort, NodePort linkPort)
        {
            // 同一个点开始的
            if (checkPort.node == linkPort.node)
            {
                return true;
            }
            // 连接另一个点
            var linkBackPorts = linkPort.IsOutput
            ? linkPort.node.GetPort("InPort")?.GetConnections(false)
            : linkPort.node.GetPort("OutPort")?.GetConnections(false);
            // Null when that node has no port with that name.
            if (linkBackPorts == null)
            {
                return false;
            }
            foreach (var backPort in linkBackPorts)
            {
                if (backPort.node is ResultBaseNode)
                {
                    if (CheckErrorCloseLoop(checkPort, backPort))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
