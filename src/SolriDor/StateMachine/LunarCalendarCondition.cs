/*
 * Condition node that passes when today's date in the Chinese lunisolar calendar, read from the
 * machine clock, matches a chosen lunar month and day. The inspector edits month and day as
 * Chinese names picked from dropdowns. Each edit converts them into MonthNum and DayNum, which are
 * the fields actually compared at check time. CheckAllConnectNode evaluates the date itself,
 * needing no outside handler, and applies Negate before calling the base check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GamePlugins.InspectorEnhance;
using GamePlugins.Runtime.Runtime;
using XNode;

namespace SolriDor.StateMachine
{
    [XNode.Node.NodeWidth(200)]
    [XNode.Node.NodeTint(120, 100, 30)]
    [Serializable]
    public class LunarCalendarCondition : ConditionNode
    {
        /// <summary>
        /// .NET lunisolar calendar used to turn DateTime.Now into a lunar year, month and day.
        /// </summary>
        private ChineseLunisolarCalendar cncld = new ChineseLunisolarCalendar();

        /// <summary>
        /// Month names in order, so the 1-based position of a name is its month number.
        /// </summary>
        private string[] lunarMonths = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "腊" };

        /// <summary>
        /// Tens prefixes indexed by (day-1)/10: 初 for days 1 to 10, 十 for 11 to 20, 廿 for 21 to 30,
        /// 三 for 31.
        /// </summary>
        private string[] lunarDayAhead = { "初", "十", "廿", "三" };

        private string[] lunarDayBehind =
            { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "判断农历(操作系统)";
        }

        /// <summary>
        /// Choosing from the dropdown runs OnValueChanged, which keeps MonthNum in step.
        /// </summary>
        [HorizontalGroup(80), LabelText("农历"), LabelWidth(26), ValueDropdown("lunarMonths"),
         OnValueChanged("OnValueChanged")]
        public string month = "";

        [HorizontalGroup, LabelText("月"), LabelWidth(14), ValueDropdown("GetDayNameList"),
         OnValueChanged("OnValueChanged")]
        public string day = "";

        public IEnumerable<ValueDropdownItem> GetDayNameList()
        {
            // Produces names for days 1 to 31 in order, one per GetLunarDay call.
            for (int i = 1; i < 32; i++)
            {
                string day = GetLunarDay(i);
                yield return new ValueDropdownItem(day, day);
            }
        }

        /// <summary>
        /// Hidden and serialized; set only by OnValueChanged, so an edit to month or day made
        /// outside the inspector leaves these stale.
        /// </summary>
        [HideIf("@true")] public int MonthNum = 0;
        [HideIf("@true")] public int DayNum = 0;

        /// <summary>
        /// Both numbers are recomputed together; a name that fails to parse yields 0, which no
        /// lunar date matches.
        /// </summary>
        private void OnValueChanged()
        {
            MonthNum = MonthStringToNum(month);
            DayNum = DayStringToNum(day);
        }

        private int MonthStringToNum(string s)
        {
            // Returns the 1-based position of a matching name, for example 腊 gives 12, and 0 for
            // an empty or unknown name.
            int i = 1;
            foreach (var m in lunarMonths)
            {
                if (m == s)
                {
                    return i;
                }

                i++;
            }

            return 0;
        }

        private int DayStringToNum(string s)
        {
            // 初十 and 二十 are checked first: 二 is not a tens prefix, and 初十 would otherwise parse as
            // 0*10+0.
            if (s == GetLunarDay(10))
                return 10;
            if (s == GetLunarDay(20))
                return 20;
            // tens is the index of the tens prefix; for example "廿三" gives 2*10+3 = 23.
            int tens = 0;
            // Prefixes are tried in order, and tens counts only the ones that did not match; 三十
            // skips three prefixes, so tens is 3.
            foreach (var m in lunarDayAhead)
            {
                if (s.StartsWith(m))
                {
                    int ones = 1;
                    foreach (var m2 in lunarDayBehind)
                    {
                        if (s.EndsWith(m2))
                        {
                            return tens * 10 + ones;
                        }

                        ones++;
                        // After 九 the counter wraps to 0, so a trailing 十 adds nothing; 三十 gives
                        // 3*10+0 = 30.
                        if (ones % 10 == 0)
                            ones = 0;
                    }
                }
                else
                {
                    tens++;
                }
            }

            return 0;
        }

        [LabelText("取反")] public bool Negate = false;

        /// <summary>
        /// Compares calendar months 1 to 12; in a leap year the calendar numbers months 1 to 13, so
        /// the leap month and every month after it are shifted down one.
        /// </summary>
        private bool IsTargetDay()
        {
            int lunarYear = cncld.GetYear(DateTime.Now);
            int leapMonthInYear = cncld.GetLeapMonth(lunarYear);
            int monthOfYear = cncld.GetMonth(DateTime.Now);
            if (leapMonthInYear > 0)
            {
                // Example: with GetLeapMonth returning 5, month 5 (the leap month) becomes 4 and
                // month 7 becomes 6.
                if (leapMonthInYear == monthOfYear)
                {
                    monthOfYear--;
                }
                else if (monthOfYear > leapMonthInYear)
                {
                    monthOfYear--;
                }
            }

            int dayOfMonth = cncld.GetDayOfMonth(DateTime.Now);
            return monthOfYear == MonthNum && dayOfMonth == DayNum;
        }

        private string GetLunarDay(int day)
        {
            if (day <= 0 || day >= 32)
                return "";
            if (day == 20 || day == 30)
            {
                // Day 20 gives 二十 and day 30 gives 三十, with the 十 placed after the digit.
                return lunarDayBehind[(day - 1) / 10] + lunarDayAhead[1];
            }

            // Day 23 gives index 2 for 廿 and index 2 for 三, so 廿三; day 10 gives 初十.
            return lunarDayAhead[(day - 1) / 10] + lunarDayBehind[(day - 1) % 10];
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            // Passes on a match when Negate is false, and on any other day when Negate is true;
            // only then does the base check run.
            if (IsTargetDay() != Negate)
                return base.CheckAllConnectNode(io, line);
            return false;
        }
    }
}
