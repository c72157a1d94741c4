/*
 * Base class for flow nodes. OnActive returns the node the runner should treat as current, and it
 * delegates to a shared static hook when one is registered. GetString resolves text keys through a
 * second hook. Several subclasses run their own static hook before calling base.OnActive, and
 * several override Continue to pin the output port.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeTint(30, 90, 120)]
    public class HappenBaseNode : ContinueNode
    {
        public static BASEONACTIVE BaseOnActiveAction;
        public static GETSTRING GetStringAction;
        public override object GetValue(NodePort port)
        {
            return null;
        }

        /// <summary>
        /// 检查端口合法性，如栏目类需要足够的页面节点链接，才是合法的
        /// </summary>
        public virtual bool CheckConnection()
        {
            return true;
        }

        public virtual XNode.Node OnActive()
        {
            if(BaseOnActiveAction != null)
            {
                // The hook's returned node replaces this one; with no hook registered, the node
                // returns itself.
                return BaseOnActiveAction(this);
            }
            return this;
        }

        public string GetString(string key)
        {
            // Returns null when no string hook is registered.
            return GetStringAction?.Invoke(this, key);
        }

        public delegate Node BASEONACTIVE(HappenBaseNode self);

        public delegate string GETSTRING(HappenBaseNode self, string key);
        public delegate void ONITEMIDCHANGED(int ItemID, out string ItemName, out Color ItemColor);
        public static ONITEMIDCHANGED OnItemIDChangedAction;
    }

    [Serializable]
    public class DialogNodePort
    {
    }
}
