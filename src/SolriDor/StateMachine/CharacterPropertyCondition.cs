/*
 * Defines a condition node that compares a chosen character property with the fixed number Num. It
 * can address a character by ID, by party position, or apply to every member or any member. The
 * property list is built by reflection over the string constants of CharacterPropStr, plus three
 * fixed entries. As with the other condition nodes, the real check lives in static handlers.
 * CheckExtra passes when none is set, while CheckAllConnectNode fails unless a handler approves
 * the node before the base walk runs. Handlers can use CompareValue to apply compareType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 角色属性
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CharacterPropertyCondition : ConditionNode
    {
        /// <summary>
        /// Keeps a designer-typed title and only sets the default when the name is empty. It then
        /// rebuilds the unsaved partnerName text.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0) name = "需要人物属性";
            OnPartnerIDChanged();
        }

        public delegate bool CHECKEXTRA(CharacterPropertyCondition self, object[] extra);

        /// <summary>
        /// Static, so one handler serves every node of this class. While it is null, CheckExtra
        /// passes.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        /// <summary>
        /// Adds two party-wide options to ID and position. Only ID shows partnerID and only the
        /// position option shows Index; the two party-wide options show neither.
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
            全队每人,
            队中任意,
        }
        [UnityEngine.SerializeField]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.EnumToggleButtons]
        [GamePlugins.InspectorEnhance.LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        /// <summary>
        /// NonSerialized display text, so it is lost on save and reset by Init.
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
        /// Stores the raw value of the chosen dropdown item, not its label, so a renamed entry
        /// still stores the constant's own text.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("属性选择")]
        [GamePlugins.InspectorEnhance.ValueDropdown("GetPropertyType", DropdownWidth = 140, DropdownHeight = 400)]
        public string propertyType = "";

        /// <summary>
        /// Runs lazily as an iterator, so the reflection happens only when the dropdown enumerates
        /// it. Entries come in field order from CharacterPropStr, followed by three fixed items.
        /// </summary>
        public IEnumerable<GamePlugins.InspectorEnhance.ValueDropdownItem> GetPropertyType()
        {
            Type propType = typeof(CharacterPropStr);
            FieldInfo[] fields = propType.GetFields();
            List<string> propValue = new List<string>();
            foreach (FieldInfo field in fields)
            {
                // Reads each public field as a static value (null target) and keeps it only as a
                // string.
                string v = field.GetValue(null) as string;
                propValue.Add(v);
            }
            var list = propValue.ToArray().Select(x =>
            {
                string n = x;
                // Only these two values get a different label. The stored value x stays the
                // original constant, so a saved propertyType matches the CharacterPropStr text.
                if (x == "生命")
                {
                    n = "生命上限";
                }
                else if (x == "内力")
                {
                    n = "内力上限";
                }
                return new GamePlugins.InspectorEnhance.ValueDropdownItem(n, x);
            });
            foreach (var item in list)
            {
                yield return item;
            }

            // These three items are appended after the reflected ones and use the same string for
            // label and value.
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("等级", "等级");
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("性格立场", "性格立场");
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("价值立场", "价值立场");
        }

        public enum CompareType
        {
            [GamePlugins.InspectorEnhance.LabelText(">")]
            more,
            [GamePlugins.InspectorEnhance.LabelText(">=")]
            more_or_equal,
            [GamePlugins.InspectorEnhance.LabelText("<")]
            less,
            [GamePlugins.InspectorEnhance.LabelText("<=")]
            less_or_equal,
            [GamePlugins.InspectorEnhance.LabelText("=")]
            equal,
        }

        /// <summary>
        /// The label is an @ expression that calls SwapMathChar, so the operator symbol for the
        /// current compareType is what labels this field.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("@SwapMathChar()")]
        [GamePlugins.InspectorEnhance.HorizontalGroup(LabelWidth = 20)]
        public CompareType compareType = CompareType.more;

        /// <summary>
        /// Returns the symbol shown as compareType's label. An undefined enum value gives an empty
        /// string.
        /// </summary>
        string SwapMathChar()
        {
            switch (compareType)
            {
                case CompareType.less:
                    return "<";
                case CompareType.less_or_equal:
                    return "<=";
                case CompareType.more:
                    return ">";
                case CompareType.more_or_equal:
                    return ">=";
                case CompareType.equal:
                    return "=";
                default:
                    return "";
            }
        }

        [GamePlugins.InspectorEnhance.LabelText("值")]
        [GamePlugins.InspectorEnhance.HorizontalGroup()]
        public int Num = 0;

        /// <summary>
        /// With no handler the node passes. Otherwise the handler decides, reading mode, partnerID,
        /// Index and propertyType from the node it is given.
        /// </summary>
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CharacterPropertyCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails when no handler is registered or the handler rejects this node. Only then does it
        /// defer to the base class's connected-node check.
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
        /// Compares checkValue with Num using compareType. Example: with Num 10 and compareType
        /// more_or_equal, 10 and 11 pass and 9 fails; with equal, only 10 passes. A value outside
        /// the defined members returns false.
        /// </summary>
        public bool CompareValue(int checkValue)
        {
            switch (compareType)
            {
                case CompareType.less:
                    return checkValue < Num;
                case CompareType.less_or_equal:
                    return checkValue <= Num;
                case CompareType.more:
                    return checkValue > Num;
                case CompareType.more_or_equal:
                    return checkValue >= Num;
                case CompareType.equal:
                    return checkValue == Num;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Typing in the name field only triggers the ID handler, which overwrites the text.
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
