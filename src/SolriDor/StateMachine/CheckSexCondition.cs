/*
 * Defines a condition node that checks a character's sex against the CharacterSex value held in
 * Num. The character is picked by ID, by party position, or across the whole party (every member
 * or any member). The dropdown offers three sex values. Decisions come from static handlers:
 * CheckExtra passes when none is registered, while CheckAllConnectNode fails unless a handler
 * approves the node, and only then runs the base connected-node check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{

    /// <summary>
    /// 性别条件
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CheckSexCondition : ConditionNode
    {
        protected override void Init()
        {
            // Keeps any title the designer set and only fills in the default when it is empty.
            if (name.Length <= 0) name = "需要人物性别";
            // Rebuilds partnerName, which is not saved.
            OnPartnerIDChanged();
        }

        public delegate bool CHECKEXTRA(CheckSexCondition self, object[] extra);

        /// <summary>
        /// Static and shared by every node of this class. A null value lets CheckExtra pass.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        /// <summary>
        /// Only ID shows partnerID and only the position option shows Index; the two party-wide
        /// options show neither field.
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
            全队每人,
            队中任意,
        }
        [SerializeField]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.EnumToggleButtons]
        [GamePlugins.InspectorEnhance.LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        /// <summary>
        /// NonSerialized inspector text beside partnerID, reset by Init and by each ID edit.
        /// </summary>
        [NonSerialized]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.LabelText("")]
        [GamePlugins.InspectorEnhance.ShowIf("@mode==SelectionMode.ID")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerNameChanged")]
        string partnerName = "";
        [GamePlugins.InspectorEnhance.LabelText("NPC ID")]
        [GamePlugins.InspectorEnhance.ShowIf("@mode==SelectionMode.ID")]
        [GamePlugins.InspectorEnhance.OnValueChanged("OnPartnerIDChanged")]
        public int partnerID = 0;
        [GamePlugins.InspectorEnhance.ShowIf("@mode==SelectionMode.队中位置")]
        [GamePlugins.InspectorEnhance.LabelText("位置")]
        public int Index = 0;
        /// <summary>
        /// Holds the sex being tested, not a number, and defaults to Male. The dropdown limits
        /// choices to the three CharacterSex values listed by GetPropertyType.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("")]
        [GamePlugins.InspectorEnhance.ValueDropdown("GetPropertyType", DropdownWidth = 140, DropdownHeight = 400)]
        public CharacterSex Num = CharacterSex.Male;


        /// <summary>
        /// Each item stores a CharacterSex value directly, so Num receives the enum value, not the
        /// label text.
        /// </summary>
        public IEnumerable<GamePlugins.InspectorEnhance.ValueDropdownItem> GetPropertyType()
        {
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("男", CharacterSex.Male);
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("女", CharacterSex.Female);
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("自宫", CharacterSex.Undefined);
        }

        /// <summary>
        /// With no handler registered the node passes. Otherwise the handler decides, reading mode,
        /// partnerID, Index and Num from this node.
        /// </summary>
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CheckSexCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails when no handler is set or it rejects this node. Only an approved node is passed on
        /// to the base class's connected-node check.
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
        /// Editing the name only reruns the ID handler, which overwrites it.
        /// </summary>
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Assigns one fixed string whatever partnerID is.
        /// </summary>
        void OnPartnerIDChanged()
        {
                partnerName = "转义功能未开放";
        }
    }
}
