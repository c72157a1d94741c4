using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [CreateAssetMenu(menuName = "Solridor/剧情")]
    public class ScenarioGraph : NodeGraph
    {
        public override Node AddNode(System.Type type)
        {
            return base.AddNode(type);
        }

        /// <summary>
        /// Removes the node from every neighbour's ConnectNodes first, so no remaining node keeps a
        /// link to the deleted one.
        /// </summary>
        public override void RemoveNode(Node node)
        {
            if (node is ActiveBaseNode baseNode)
            {
                
                foreach (var n in baseNode.ConnectNodes)
                {
                    n.ConnectNodes.Remove(baseNode);
    
                }
            }

            base.RemoveNode(node);
        }

        public override Node CopyNode(Node original)
        {
            Node n = base.CopyNode(original);
            if (n is ActiveBaseNode baseNode)
            {
                // A copied node starts with no links, so its neighbours are not shared one-way
                // with the original.
                baseNode.ConnectNodes.Clear();
                
            }
            return n;
        }

        /// <summary>
        /// After the base copy, links still point into the old graph. Each one is remapped to the
        /// new node at the same index in the node list, as the base copy redirects ports; a node
        /// outside the graph becomes null.
        /// </summary>
        public override NodeGraph Copy()
        {
            var newNodeGraph = base.Copy();
            foreach (var node in newNodeGraph.nodes)
            {
                if (node == null) continue;
                if (node is not ActiveBaseNode activeBaseNode) continue;
                var newOpNodes = new List<ActiveBaseNode>();
                foreach (var oldnode in activeBaseNode.ConnectNodes)
                {
                    var tempNode = newNodeGraph.nodes.ElementAtOrDefault(nodes.IndexOf(oldnode));
                    newOpNodes.Add(tempNode as ActiveBaseNode);
                }

                activeBaseNode.ConnectNodes = newOpNodes;
            }
            return newNodeGraph;
        }

    }
}
