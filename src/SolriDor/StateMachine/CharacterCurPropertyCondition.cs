/*
 * Defines a condition node whose settings pick a character, one of two properties and a
 * comparison, either against a fixed number or against a fraction of a second value. The node
 * itself holds only inspector-edited settings. The actual test is left to code registered in the
 * static CheckExtraAction and CheckAllConnectNodeAction handlers, which can call CompareValue with
 * the numbers they read. CheckAllConnectNode fails until a handler is registered and approves the
 * node, and only then defers to the base walk of connected nodes.
 */
using System;
using System.Collections.Generic;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary>
    /// 角色当前属性
    /// </summary>
    [Serializable]
    [NodeWidth(200)]
    [NodeTint(120, 100, 30)]
    public class CharacterCurPropertyCondition : ConditionNode
    {
        /// <summary>
        /// Fills in the default title only when the name is empty, so a title typed by the designer
        /// is kept. It then refreshes partnerName, which is not serialized and so is empty after
        /// each load.
        /// </summary>
        protected override void Init()
        {
            if (name.Length <= 0) name = "判断当前生命内力";
            OnPartnerIDChanged();
        }

        public delegate bool CHECKEXTRA(CharacterCurPropertyCondition self, object[] extra);

        /// <summary>
        /// Static, so one handler serves every node of this class. While it is null, CheckExtra
        /// passes.
        /// </summary>
        public static CHECKEXTRA CheckExtraAction = null;

        /// <summary>
        /// Chooses how the character is addressed: by partnerID in ID mode or by Index in the other
        /// mode. The ShowIf attributes below hide whichever field does not apply.
        /// </summary>
        public enum SelectionMode
        {
            ID,
            队中位置,
        }
        [UnityEngine.SerializeField]
        [GamePlugins.InspectorEnhance.ShowInInspector]
        [GamePlugins.InspectorEnhance.EnumToggleButtons]
        [GamePlugins.InspectorEnhance.LabelText("")]
        public SelectionMode mode = SelectionMode.ID;
        /// <summary>
        /// Inspector-only text shown beside partnerID. It is NonSerialized, so it is not saved and
        /// Init rebuilds it.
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
        /// Holds the value half of the item picked from GetPropertyType. The empty default matches
        /// neither item.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("属性选择")]
        [GamePlugins.InspectorEnhance.ValueDropdown("GetPropertyType")]
        public string propertyType = "";

        /// <summary>
        /// Switches CompareValue between the fixed Num and Per times finalValue, and switches which
        /// of those two fields the inspector shows.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("按比例")]
        public bool usePercent = false;

        /// <summary>
        /// Both items use the same string as label and stored value, so propertyType holds exactly
        /// the text shown.
        /// </summary>
        public IEnumerable<GamePlugins.InspectorEnhance.ValueDropdownItem> GetPropertyType()
        {
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("当前生命", "当前生命");
            yield return new GamePlugins.InspectorEnhance.ValueDropdownItem("当前内力", "当前内力");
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

        [GamePlugins.InspectorEnhance.HideLabel]
        [GamePlugins.InspectorEnhance.LabelWidth(10)]
        [GamePlugins.InspectorEnhance.HorizontalGroup(10)]
        public CompareType compareType = CompareType.more;

        /// <summary>
        /// Maps compareType to its operator symbol. A value outside the five defined members gives
        /// an empty string.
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
        [GamePlugins.InspectorEnhance.LabelWidth(16)]
        [GamePlugins.InspectorEnhance.ShowIf("@usePercent == false")]
        [GamePlugins.InspectorEnhance.HorizontalGroup()]
        public int Num = 0;

        /// <summary>
        /// Read only when usePercent is true, where it multiplies finalValue to form the threshold.
        /// </summary>
        [GamePlugins.InspectorEnhance.LabelText("系数(0到1)")]
        [GamePlugins.InspectorEnhance.LabelWidth(64)]
        [GamePlugins.InspectorEnhance.ShowIf("@usePercent == true")]
        [GamePlugins.InspectorEnhance.HorizontalGroup()]
        public float Per = 1f;

        /// <summary>
        /// With no handler registered the node passes. Otherwise the handler's result decides, and
        /// it receives this node so it can read mode, partnerID, Index and propertyType.
        /// </summary>
        public override bool CheckExtra(object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public delegate bool CHECKALLCONNECTNODE(CharacterCurPropertyCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction = null;

        /// <summary>
        /// Fails outright when no handler is registered or the handler rejects this node. Only an
        /// approved node goes on to the base class's check of connected nodes, with the same io and
        /// line.
        /// </summary>
        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null) {
                return false;
            } else if (CheckAllConnectNodeAction(this)) {
                return base.CheckAllConnectNode(io, line);
            }
            return false;
        }

        /// <summary>
        /// Builds a float threshold and compares checkValue to it using compareType. Example: with
        /// usePercent true, Per 0.5 and finalValue 300 the threshold is 150, so checkValue 150
        /// fails more and less but passes more_or_equal, less_or_equal and equal. With usePercent
        /// false, finalValue is ignored and Num is the threshold.
        /// </summary>
        public bool CompareValue(int checkValue, int finalValue)
        {
            float threshold = 0;
            if (usePercent)
            {
                threshold = Per * finalValue;
            }
            else
            {
                threshold = Num;
            }

            switch (compareType)
            {
                case CompareType.less:
                    return checkValue < threshold;
                case CompareType.less_or_equal:
                    return checkValue <= threshold;
                case CompareType.more:
                    return checkValue > threshold;
                case CompareType.more_or_equal:
                    return checkValue >= threshold;
                // Exact float equality: with Per 0.5 and finalValue 301 the threshold is 150.5,
                // which no int checkValue can equal.
                case CompareType.equal:
                    return checkValue == threshold;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Editing the name field just reruns the ID handler, so whatever was typed is replaced.
        /// </summary>
        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Sets partnerName to one fixed string whatever partnerID holds.
        /// </summary>
        void OnPartnerIDChanged()
        {
                partnerName = "转义功能未开放";
        }
    }
}
