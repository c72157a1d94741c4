/*
 * Configures a condition that compares one team property against a number, with the property
 * picked from a dropdown filled by reflection over TeamPropStr. The inspector labels the number
 * with the operator symbol from SwapMathChar. CompareValue applies the chosen operator with the
 * checked value on the left and Num on the right. Evaluation itself is left to static hooks, which
 * can call CompareValue on the node they receive. Unlike the NPC nodes, Init only sets the default
 * title.
 */
using System;
using UnityEngine;
using XNode;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using System.Reflection;
using System.Linq;

namespace SolriDor.StateMachine
{
    [Serializable]
    [Node.NodeWidth(200)]
    [Node.NodeTint(120, 100, 30)]
    public class TeamPropertyCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(TeamPropertyCondition self, object[] extra);
        public static CHECKEXTRA CheckExtraAction;
        public delegate bool CHECKALLCONNECTNODE(TeamPropertyCondition self);
        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        protected override void Init()
        {
            if (name.Length <= 0)
            {
                name = "判断队伍属性满足";
            }
        }

        #region --变量--
        /// <summary>
        /// The explicit numbers are what Unity saves for compareType, so renumbering members
        /// changes the meaning of nodes already saved.
        /// </summary>
        public enum CompareType
        {
            [LabelText(">")]
            more = 0,
            [LabelText(">=")]
            more_or_equal = 1,
            [LabelText("<")]
            less = 2,
            [LabelText("<=")]
            less_or_equal = 3,
            [LabelText("=")]
            equal = 4,
        }
        /// <summary>
        /// Reads every public field of TeamPropStr with GetValue(null), which suits static or const
        /// fields, and turns each value into a dropdown item whose label and value are the same
        /// text; a field whose value is not a string yields a null entry.
        /// </summary>
        public IEnumerable<ValueDropdownItem> GetPropertyType()
        {
            Type propType = typeof(TeamPropStr);
            FieldInfo[] fields = propType.GetFields();

            List<string> propValue = new List<string>();
            foreach (var field in fields)
            {
                string value = field.GetValue(null) as string;
                propValue.Add(value);
            }

            var list = propValue.ToArray().Select(x => new ValueDropdownItem(x, x));
            foreach (var item in list)
            {
                yield return item;
            }
        }
        [LabelText("属性选择")]
        [ValueDropdown("GetPropertyType", DropdownHeight = 40)]
        public string propertyType = "";

        /// <summary>
        /// Maps compareType to the symbol used as the label of the compareType field; an undefined
        /// enum value gives an empty label.
        /// </summary>
        private string SwapMathChar()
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
        [LabelText("@SwapMathChar()"), HorizontalGroup(LabelWidth = 20)]
        public CompareType compareType = CompareType.more;
        [LabelText("值"), HorizontalGroup]
        public int Num = 0;
        #endregion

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

        /// <summary>
        /// Example: with more_or_equal and Num 10, this returns true for 10 and 12 and false for 9;
        /// with equal and Num 0, it is true only for 0. An undefined compareType falls to default
        /// and fails.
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
    }
}
