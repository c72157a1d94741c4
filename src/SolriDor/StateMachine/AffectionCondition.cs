/*
 * Holds the settings of a story-graph condition on NPC affection: how the companion is picked (by
 * ID, by team slot, every member, or a count in the team), plus a negate flag. The node does not
 * evaluate these settings itself. It hands evaluation to two static delegates that game code
 * assigns: CheckExtraAction for extra runtime arguments, and CheckAllConnectNodeAction as a gate
 * before the base check over connected nodes. With no extra handler set the node passes, but with
 * no connection handler set it fails.
 */
using System.Collections.Generic;
using XNode;
using UnityEditor;
using UnityEngine;
using SaveData;
using SolriDor.StateMachine;
using GameData;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    /*NPC好感判断节点*/
    [System.Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class AffectionCondition : ConditionNode
    {
        /// <summary>
        /// Decides which inspector fields are shown. ID, 队中位置 and 队中数量 each reveal their own field
        /// below, while 全队每人 reveals none.
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
            全队每人,
            队中数量,
        }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// Editor-only label and not serialized. Editing it routes to OnPartnerIDChanged, which
        /// overwrites it with a fixed notice, so typing a name never resolves an ID.
        /// </summary>
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID")]
        [OnValueChanged(nameof(OnPartnerNameChanged))]
        [System.NonSerialized]
        string partnerName = "";

        [LabelText("NPC ID")]
        [ShowIf("@mode==SelectionMode.ID")]
        [OnValueChanged(nameof(OnPartnerIDChanged))]
        public int partnerID = 0;

        /// <summary>
        /// Team slot used in 队中位置 mode. The inspector warns at 0 because that slot is the player's.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置")]
        [LabelText("位置")]
        [InfoBox("不能为玩家位置", VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        /// <summary>
        /// Threshold for 队中数量 mode, read as "value &gt;= Num" per its label.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中数量")]
        [LabelText("值 >=")]
        [HorizontalGroup]
        public int Num = 0;

        [LabelText("取反")]
        [LabelWidth(26)]
        public bool Negate = false;

        /*来自剧情播放指针传入的参数 available < = >0成功 0时间没到 失败*/
        public delegate bool CHECKEXTRA(AffectionCondition self, object[] extra);

        /// <summary>
        /// One static handler serves every AffectionCondition, and it receives the node itself so
        /// it can read mode, IDs and Negate.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction;

        /*检查自己所有子节点是否符合 来自剧情播放指针传入的参数 允许<=>0连接*/
        public delegate bool CHECKALLCONNECTNODE(AffectionCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "需要NPC情缘";
            OnPartnerIDChanged();
        }

        /// <summary>
        /// With no handler registered, the extra check defaults to passing (true).
        /// </summary>
        public override bool CheckExtra(params object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        /// <summary>
        /// Two-stage gate: the static handler must approve this node, and only then does the base
        /// check over connected nodes decide. Unlike CheckExtra, a missing handler yields false, so
        /// the node cannot pass until one is registered.
        /// </summary>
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

        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }
    }
}
