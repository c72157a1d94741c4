/*
 * Condition node for a character's faction membership. The character is chosen by NPC ID, team
 * position or team-wide modes, and the faction is stored by name in factionName. A static hook
 * handles the connection check. GetPropertyType builds dropdown entries of faction names from the
 * game's faction data, and Init sets a default name and the partner label.
 */
using System.Collections.Generic;
using System.Linq;
using GameData;
using GameEnum;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveFactionCondition : ConditionNode
    {
        public delegate bool CHECKALLCONNECTNODE(HaveFactionCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;

        public enum SelectionMode
        {
            ID,
            队中位置,
            全队每人,
            队中任意
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, HideLabel]
        public SelectionMode mode = SelectionMode.ID;

        [System.NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"),
         OnValueChanged(nameof(OnPartnerNameChanged))]
        string partnerName = "";

        [LabelText("NPC ID"), LabelWidth(52), ShowIf("@mode==SelectionMode.ID"),
         OnValueChanged(nameof(OnPartnerIDChanged))]
        public int partnerID = 0;

        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), LabelWidth(52)]
        public int Index = 0;


        /// <summary>
        /// Stored as text rather than an ID; GetPropertyType offers UName values plus two fixed
        /// placeholder values as candidates.
        /// </summary>
        [LabelText("势力名字"),LabelWidth(52)]
        public string factionName = "None";
        [LabelText("取反"),LabelWidth(52)]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要角色属于帮派";
            OnPartnerIDChanged();
        }

        /// <summary>
        /// Yields nothing in play mode or a build. In the editor it yields two fixed entries first,
        /// then one entry per faction in config.nameDict, using each UName as both label and value.
        /// If the data table is missing, only the two fixed entries appear.
        /// </summary>
        public IEnumerable<ValueDropdownItem> GetPropertyType()
        {
            if (Application.isEditor && !Application.isPlaying) //如果未运行游戏才执行  
            {
                yield return new ValueDropdownItem("无帮派", "None_1");
                yield return new ValueDropdownItem("无阵营", "None_2");
                List<string> factionDropDownList = new List<string>();
                var config = BaseDataClass.GetGameData<GameData.FactionDataScriptObject>();
                if (config != null)
                {
                    var etorFaction = config.nameDict.GetEnumerator();
                    while (etorFaction.MoveNext())
                    {
                        var dataFaction = etorFaction.Current.Value;
                        factionDropDownList.Add(dataFaction.UName);
                    }

                    etorFaction.Dispose();

                    // Duplicate UName values are not merged, so two factions sharing a name give
                    // two identical entries.
                    var list = factionDropDownList.ToArray().Select(x => new ValueDropdownItem(x, x));
                    foreach (var item in list)
                    {
                        yield return item;
                    }
                }
            }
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
        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Fixed label for any partnerID; no NPC lookup is done.
            partnerName = "转义功能未开放";
        }
    }
}
