/*
 * Condition on a world-map place ID that a carriage passes through, with a read-only localized
 * place name shown in the inspector. Evaluation goes to the static CheckAllConnectNodeAction. A
 * missing or rejecting handler fails the condition before the base connection check runs.
 */
using System.Collections.Generic;
using XNode;
using UnityEditor;
using UnityEngine;
using SaveData;
using SolriDor.StateMachine;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    //当大地图位置确定终点为特定值 角色没有剧本
    [System.Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class CabPassIconCondition : ConditionNode
    {
        [ShowInInspector]
        [LabelText("")]
        [System.NonSerialized]
        [EnableIf("@false")]
        string mapName = "";

        [LabelText("地点ID")]
        [OnValueChanged(nameof(OnMapIDChanged))]
        public int mapID = 0;

        //来自剧情播放指针传入的参数 available < = >0成功 0时间没到 失败
        public delegate bool CHECKALLCONNECTNODE(CabPassIconCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "当马车经过地点";
            OnMapIDChanged();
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

        /// <summary>
        /// Only IDs above 1000 are looked up; for example, 1005 requests the key "WMapName_1005".
        /// Lower IDs leave the name empty, and a missing GetStringAction leaves it null through the
        /// null-conditional call.
        /// </summary>
        void OnMapIDChanged()
        {
            mapName = "";
            if (mapID > 1000)
            {
                mapName = StoryDefaultNode.GetStringAction?.Invoke("WMapName_"+mapID.ToString());
            }
        }
    }
}
