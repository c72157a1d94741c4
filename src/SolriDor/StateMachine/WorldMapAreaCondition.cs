/*
 * Declares a condition node for entering an area of the world map, storing a map ID, an optional
 * collision-area ID and a Negate flag for static hooks to evaluate. With no hook, CheckExtra
 * passes and CheckAllConnectNode fails. With a hook, the connection check also needs the base
 * class to agree. No NPC data is kept, so Init only names the node.
 */
using System;
using UnityEngine;
using XNode;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class WorldMapAreaCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(WorldMapAreaCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(WorldMapAreaCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "当进入大地图区域";
            }
        }
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (CheckAllConnectNodeAction(this))
            {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }


        #region --变量--
        /// <summary>
        /// When TotalMap is true, the inspector hides AreaID, which keeps its saved text;
        /// WorldMapID stays visible in both cases.
        /// </summary>
        [LabelText("全图"), LabelWidth(28)]
        public bool TotalMap = false;
        [LabelText("大地图ID")]
        public int WorldMapID = 0;

        [LabelText("碰撞区ID")]
        [ShowIf("@TotalMap == false", true)]
        public string AreaID = "";

        [LabelText("取反")]
        public bool Negate = false;
        #endregion
    }
}
