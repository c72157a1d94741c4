/*
 * Base story node that counts how often it was activated and exposes static string lookups
 * supplied by outside code. OnOpen reruns Init, which resets the count to zero.
 */
using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class StoryDefaultNode : Node, INodeActiveTimes, INodeOnOpen
    {
        public static GETSTRING GetStringAction;
        public delegate string GETSTRING(string key);

        public static HASLOCSTRING HasLocStringAction;
        public delegate bool HASLOCSTRING(string key);

        [Serializable]
        public class ConditionPort
        {
        }

        /// <summary>
        /// Not serialized, so the count is not saved with the graph.
        /// </summary>
        [NonSerialized, HideInInspector]
        public int ActiveTimes = 0;

        public virtual void OnOpen()
        {
            Init();
        }
        protected override void Init()
        {
            ActiveTimes = 0;
        }
        public void addTimes()
        {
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
        public string GetString(string key)
        {
            // Returns null when no lookup is set.
            return GetStringAction?.Invoke(key);
        }

        public virtual void OnActive()
        { 
        }
        public override object GetValue(XNode.NodePort port)
        {
            // No port yields a value.
            return null;
        }
    }
}
