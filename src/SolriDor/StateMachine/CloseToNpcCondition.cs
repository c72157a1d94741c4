/*
 * Defines a condition node that names an NPC by NpcID and a distance in grid cells, gridRadius.
 * Both values are for the static handlers to use. CheckExtra passes while no CheckExtraAction is
 * set, whereas CheckAllConnectNode fails unless CheckAllConnectNodeAction exists and approves the
 * node before the base walk. NpcName is unsaved display text that is refreshed on Init and on each
 * ID edit.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 当靠近某个NPC一定格子的时候
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CloseToNpcCondition : ConditionNode
    {
        protected override void Init()
        {
            if (name.Length <= 0) name = "当靠近NPC";
            // NpcName is NonSerialized, so it is empty after load and is rebuilt here.
            OnNpcIDChanged();
        }

        [NonSerialized]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.LabelText("")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnNpcNameChanged")]
        string NpcName = "";
        [GamePlugins.InspectorEnhance.OnValueChanged("OnNpcIDChanged")]
        public int NpcID = 0;
        [GamePlugins.InspectorEnhance.LabelText("距离(格)")]
        public int gridRadius = 0;

        public delegate bool CHECKEXTRA(CloseToNpcCondition self, object[] extra);

        /// <summary>
        /// One static handler for every node of this class. Null lets CheckExtra pass.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CloseToNpcCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails unless a handler is registered and approves this node. Only then is the base
        /// class's connected-node check used.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            else if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }

        /// <summary>
        /// Editing the name field reruns the ID handler, which replaces the typed text.
        /// </summary>
        void OnNpcNameChanged()
        {
            OnNpcIDChanged();
        }

        /// <summary>
        /// Writes one fixed string into NpcName whatever NpcID is.
        /// </summary>
        void OnNpcIDChanged()
        {
                NpcName = "转义功能未开放";
        }
    }
}
