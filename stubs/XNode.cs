// Stand-in for the xNode graph library (namespace XNode), written from its callers in the story
// graphs: nodes with ports made from their [Input]/[Output] fields, dynamic ports, links between
// ports with their connection rules, and graphs that add, copy and remove nodes. No editor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace XNode
{
    public abstract class Node : ScriptableObject
    {
        public enum ShowBackingValue { Never, Unconnected, Always }

        public enum ConnectionType { Multiple, Override }

        public enum TypeConstraint { None, Inherited, Strict }

        // The graph a node is being created or copied into, so that Init already sees it.
        internal static NodeGraph graphHotfix;

        [SerializeField] public NodeGraph graph;
        [SerializeField] public Vector2 position;
        [SerializeField] private Dictionary<string, NodePort> ports = new Dictionary<string, NodePort>();

        public IEnumerable<NodePort> Ports => ports.Values;

        // Runs when the node is created, copied or loaded.
        protected void OnEnable()
        {
            if (graphHotfix != null)
                graph = graphHotfix;
            graphHotfix = null;
            UpdatePorts();
            Init();
        }

        protected virtual void Init() { }

        // One port for each field marked [Input] or [Output]; ports of fields no longer there go,
        // dynamic ports stay.
        void UpdatePorts()
        {
            var fields = new Dictionary<string, NodePort>();
            for (var t = GetType(); t != null && t != typeof(Node); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (fields.ContainsKey(field.Name))
                        continue;
                    if (field.GetCustomAttribute<PortAttribute>() is PortAttribute port)
                        fields[field.Name] = new NodePort(field.Name, field.FieldType, port.direction, port.connectionType, port.typeConstraint, false, this);
                }
            }
            foreach (var port in ports.Values.Where(p => !p.IsDynamic && !fields.ContainsKey(p.fieldName)).ToList())
            {
                port.ClearConnections();
                ports.Remove(port.fieldName);
            }
            foreach (var field in fields.Values)
            {
                if (ports.TryGetValue(field.fieldName, out var port) && port.direction == field.direction && port.ValueType == field.ValueType)
                    port.Configure(field.connectionType, field.typeConstraint);
                else
                    ports[field.fieldName] = field;
            }
        }

        public NodePort AddDynamicOutput(Type type, ConnectionType connectionType = ConnectionType.Multiple, TypeConstraint typeConstraint = TypeConstraint.None, string fieldName = null)
        {
            if (fieldName == null)
            {
                fieldName = "dynamicOutput_0";
                for (int i = 1; ports.ContainsKey(fieldName); i++)
                    fieldName = "dynamicOutput_" + i;
            }
            else if (ports.ContainsKey(fieldName))
            {
                Debug.LogWarning("Port '" + fieldName + "' already exists in " + name);
                return ports[fieldName];
            }
            var port = new NodePort(fieldName, type, NodePort.IO.Output, connectionType, typeConstraint, true, this);
            ports[fieldName] = port;
            return port;
        }

        public void RemoveDynamicPort(string fieldName)
        {
            var port = GetPort(fieldName);
            // A missing or non-dynamic port is passed over here; xNode throws an ArgumentException
            // for either.
            if (port == null || !port.IsDynamic)
                return;
            port.ClearConnections();
            ports.Remove(fieldName);
        }

        public NodePort GetPort(string fieldName)
        {
            return fieldName != null && ports.TryGetValue(fieldName, out var port) ? port : null;
        }

        public NodePort GetInputPort(string fieldName)
        {
            var port = GetPort(fieldName);
            return port != null && port.IsInput ? port : null;
        }

        public NodePort GetOutputPort(string fieldName)
        {
            var port = GetPort(fieldName);
            return port != null && port.IsOutput ? port : null;
        }

        public void ClearConnections()
        {
            foreach (var port in Ports)
                port.ClearConnections();
        }

        // Drops every link of this node without telling the nodes at the other end.
        internal void DropConnections()
        {
            foreach (var port in Ports)
                port.connections.Clear();
        }

        public virtual object GetValue(NodePort port)
        {
            Debug.LogWarning("No GetValue(NodePort port) override defined for " + GetType());
            return null;
        }

        public virtual void OnCreateConnection(NodePort from, NodePort to) { }

        public virtual void OnRemoveConnection(NodePort port) { }

        // What [Input] and [Output] share: the settings of the port made from the field.
        [AttributeUsage(AttributeTargets.Field)]
        public abstract class PortAttribute : Attribute
        {
            internal readonly NodePort.IO direction;
            public ShowBackingValue backingValue;
            public ConnectionType connectionType;
            public TypeConstraint typeConstraint;
            public bool dynamicPortList;

            protected PortAttribute(NodePort.IO direction, ShowBackingValue backingValue, ConnectionType connectionType, TypeConstraint typeConstraint, bool dynamicPortList)
            {
                this.direction = direction;
                this.backingValue = backingValue;
                this.connectionType = connectionType;
                this.typeConstraint = typeConstraint;
                this.dynamicPortList = dynamicPortList;
            }
        }

        public class InputAttribute : PortAttribute
        {
            public InputAttribute(ShowBackingValue backingValue = ShowBackingValue.Unconnected, ConnectionType connectionType = ConnectionType.Multiple, TypeConstraint typeConstraint = TypeConstraint.None, bool dynamicPortList = false)
                : base(NodePort.IO.Input, backingValue, connectionType, typeConstraint, dynamicPortList) { }
        }

        public class OutputAttribute : PortAttribute
        {
            public OutputAttribute(ShowBackingValue backingValue = ShowBackingValue.Never, ConnectionType connectionType = ConnectionType.Multiple, TypeConstraint typeConstraint = TypeConstraint.None, bool dynamicPortList = false)
                : base(NodePort.IO.Output, backingValue, connectionType, typeConstraint, dynamicPortList) { }
        }

        [AttributeUsage(AttributeTargets.Class)]
        public class NodeTintAttribute : Attribute
        {
            public Color color;
            public NodeTintAttribute(int r, int g, int b) { color = new Color(r / 255f, g / 255f, b / 255f); }
        }

        [AttributeUsage(AttributeTargets.Class)]
        public class NodeWidthAttribute : Attribute
        {
            public int width;
            public NodeWidthAttribute(int width) { this.width = width; }
        }

        [AttributeUsage(AttributeTargets.Class)]
        public class DisallowMultipleNodesAttribute : Attribute
        {
            public int max;
            public DisallowMultipleNodesAttribute(int max = 1) { this.max = max; }
        }
    }

    [Serializable]
    public class NodePort
    {
        public enum IO { Input, Output }

        [SerializeField] private string _fieldName;
        [SerializeField] private Node _node;
        [SerializeField] private Type _valueType;
        [SerializeField] private IO _direction;
        [SerializeField] private Node.ConnectionType _connectionType;
        [SerializeField] private Node.TypeConstraint _typeConstraint;
        [SerializeField] private bool _dynamic;
        [SerializeField] internal List<PortConnection> connections = new List<PortConnection>();

        public NodePort(string fieldName, Type valueType, IO direction, Node.ConnectionType connectionType, Node.TypeConstraint typeConstraint, bool dynamic, Node node)
        {
            _fieldName = fieldName;
            _valueType = valueType;
            _direction = direction;
            _dynamic = dynamic;
            _node = node;
            Configure(connectionType, typeConstraint);
        }

        internal void Configure(Node.ConnectionType connectionType, Node.TypeConstraint typeConstraint)
        {
            _connectionType = connectionType;
            _typeConstraint = typeConstraint;
        }

        public string fieldName => _fieldName;
        public Node node => _node;
        public Type ValueType => _valueType;
        public IO direction => _direction;
        public Node.ConnectionType connectionType => _connectionType;
        public Node.TypeConstraint typeConstraint => _typeConstraint;
        public bool IsInput => _direction == IO.Input;
        public bool IsOutput => _direction == IO.Output;
        public bool IsDynamic => _dynamic;
        public int ConnectionCount => connections.Count;
        public bool IsConnected => connections.Count != 0;
        public NodePort Connection => connections.Select(c => c.Port).FirstOrDefault(p => p != null);

        public void Connect(NodePort port)
        {
            // Null, self and already linked ports are turned away silently; xNode logs a warning
            // for each.
            if (port == null || port == this || IsConnectedTo(port))
                return;
            if (port.direction == direction)
            {
                Debug.LogWarning("Cannot connect two " + direction + " ports");
                return;
            }
            var output = IsOutput ? this : port;
            var input = IsInput ? this : port;
            // This stub refuses a link that breaks a type constraint; xNode's Connect makes it
            // anyway, and only its editor checks the constraint.
            if (!Allows(input._typeConstraint, input.ValueType, output.ValueType) || !Allows(output._typeConstraint, input.ValueType, output.ValueType))
            {
                Debug.LogWarning("Cannot connect " + output.ValueType + " to " + input.ValueType);
                return;
            }
            if (_connectionType == Node.ConnectionType.Override && IsConnected)
                ClearConnections();
            if (port._connectionType == Node.ConnectionType.Override && port.IsConnected)
                port.ClearConnections();
            connections.Add(new PortConnection(port));
            port.connections.Add(new PortConnection(this));
            node.OnCreateConnection(this, port);
            port.node.OnCreateConnection(this, port);
        }

        static bool Allows(Node.TypeConstraint constraint, Type input, Type output)
        {
            switch (constraint)
            {
                case Node.TypeConstraint.Strict:
                    return input == output;
                case Node.TypeConstraint.Inherited:
                    return input.IsAssignableFrom(output);
                default:
                    return true;
            }
        }

        public List<NodePort> GetConnections()
        {
            return connections.Select(c => c.Port).Where(p => p != null).ToList();
        }

        /// <summary>
        /// The same list of linked ports: nothing in the callers tells what the flag changes.
        /// </summary>
        public List<NodePort> GetConnections(bool flag)
        {
            return GetConnections();
        }

        public bool IsConnectedTo(NodePort port)
        {
            return port != null && connections.Any(c => c.Port == port);
        }

        public void Disconnect(NodePort port)
        {
            if (port == null)
                return;
            connections.RemoveAll(c => c.Port == port);
            port.connections.RemoveAll(c => c.Port == this);
            node.OnRemoveConnection(this);
            port.node.OnRemoveConnection(port);
        }

        public void ClearConnections()
        {
            foreach (var port in GetConnections())
                Disconnect(port);
            connections.Clear();
        }

        // Points links at nodes of one list to the nodes at the same place in another.
        internal void Redirect(List<Node> oldNodes, List<Node> newNodes)
        {
            foreach (var connection in connections)
            {
                int index = oldNodes.IndexOf(connection.node);
                if (index >= 0)
                    connection.node = newNodes[index];
            }
        }

        [Serializable]
        internal class PortConnection
        {
            [SerializeField] public string fieldName;
            [SerializeField] public Node node;

            public PortConnection(NodePort port)
            {
                fieldName = port.fieldName;
                node = port.node;
            }

            public NodePort Port => node ? node.GetPort(fieldName) : null;
        }
    }

    public abstract class NodeGraph : ScriptableObject
    {
        [SerializeField] public List<Node> nodes = new List<Node>();

        public T AddNode<T>() where T : Node
        {
            return AddNode(typeof(T)) as T;
        }

        public virtual Node AddNode(Type type)
        {
            Node.graphHotfix = this;
            var node = (Node)CreateInstance(type);
            node.graph = this;
            nodes.Add(node);
            return node;
        }

        public virtual Node CopyNode(Node original)
        {
            Node.graphHotfix = this;
            var node = Instantiate(original);
            node.graph = this;
            node.DropConnections();
            nodes.Add(node);
            return node;
        }

        public virtual void RemoveNode(Node node)
        {
            node.ClearConnections();
            // The node is never destroyed here; xNode also destroys it while the application is
            // playing.
            nodes.Remove(node);
        }

        public void Clear()
        {
            // Only empties the list; xNode also destroys each node while the application is
            // playing.
            nodes.Clear();
        }

        public virtual NodeGraph Copy()
        {
            var graph = Instantiate(this);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i] == null)
                    continue;
                Node.graphHotfix = graph;
                var node = Instantiate(nodes[i]);
                node.graph = graph;
                graph.nodes[i] = node;
            }
            foreach (var node in graph.nodes)
            {
                if (node == null)
                    continue;
                foreach (var port in node.Ports)
                    port.Redirect(nodes, graph.nodes);
            }
            return graph;
        }
    }
}
