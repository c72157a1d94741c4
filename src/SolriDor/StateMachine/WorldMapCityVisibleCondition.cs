/*
 * Defines a condition node about whether a world-map icon is shown, holding only a scene ID and a
 * Negate flag that the static hooks read from the node. CheckExtra falls back to true when
 * CheckExtraAction is unset. CheckAllConnectNode falls back to false when
 * CheckAllConnectNodeAction is unset, and otherwise asks the hook before the base check. Init
 * supplies a default title only when the name is empty.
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
    public class WorldMapCityVisibleCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(WorldMapCityVisibleCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(WorldMapCityVisibleCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "判断大地图图标显示";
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
        [LabelText("场景ID")]
        public int mapID = 0;

        [LabelText("取反")]
        public bool Negate = false;
        #endregion
    }
}
