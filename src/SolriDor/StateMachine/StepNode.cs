/*
 * Divider node for the graph editor: a narrow black node named ≡ whose three int fields serve only
 * as spacing through their Space attributes. GetValue returns null for every port. OnOpen reruns
 * Init so the default name is restored when a node has none.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    [System.Serializable]
    [Node.NodeWidth(40)]
    [Node.NodeTint(0, 0, 0)]
    public class StepNode : Node, INodeOnOpen
    {
        [Space(50f)]
        [LabelText("分")]
        public int a = 0;

        [Space(100f)]
        [LabelText("隔")]
        public int b = 0;

        [PropertySpace(100f, 50f)]
        [LabelText("线")]
        public int c = 0;

        public virtual void OnOpen()
        {
            Init();
        }

        //相当于没有节点
        public override object GetValue(NodePort port)
        {
            return null;
        }

        /// <summary>
        /// Only fills the name when it is empty, so a renamed divider keeps its name.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0)
                name = "≡";
        }
    }
}
