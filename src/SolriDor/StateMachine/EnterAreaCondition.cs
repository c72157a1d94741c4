/*
 * Holds the settings for an area condition: a whole map chosen by TotalMapID, or an area given as
 * text in areaString. The node checks and parses nothing itself; static hooks that outside code
 * assigns do all of that. Init sets a default name and runs the parse hook. CheckAllConnectNode
 * consults its own hook before the base traversal.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class EnterAreaCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(EnterAreaCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(EnterAreaCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;
        public delegate void STRINGPARSE(EnterAreaCondition self); 
        public static STRINGPARSE StringParseAction;
  
        [LabelText("全图"),LabelWidth(28)]
        public bool TotalMap = false;
        [LabelText("地图ID"),ShowIf("@TotalMap", true)]
        public int TotalMapID = 0;
        [LabelText("取反"),ShowIf("@TotalMap", true)]
        public bool Negate = false;
        [System.NonSerialized,ShowInInspector,LabelText(""),EnableIf("@false"),ShowIf("@TotalMap == false", true)]
        public string titlehead = "区域信息(由工具转换):";  
        [LabelText(""),MultiLineProperty(3),ShowIf("@TotalMap == false", true)]
        public string areaString = "";
        /// <summary>
        /// Not serialized, so it starts null after load and holds a set only if the parse hook
        /// fills it.
        /// </summary>
        [System.NonSerialized]
        public HashSet<Vector3Int> poslist = null;
        [System.NonSerialized]
        public int mapID = 0;
        
        protected override void Init()
        {
            if (name.Length <= 0) name = "当进入场景区域";
            StringParse();
        }

        private void StringParse()
        {
            // With no hook assigned, nothing is parsed and poslist stays null.
            StringParseAction?.Invoke(this);
        }
        
        public override bool CheckExtra(params object[] extra)
        {
            // With no hook assigned, the extra check passes by default, while CheckAllConnectNode
            // fails in the same situation.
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
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }
    }
}
