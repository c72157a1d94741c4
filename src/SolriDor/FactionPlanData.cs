/*
 * Configures a periodic faction plan: a day period (0 turns it off), an experience ratio, and
 * per-faction drop pools by rank. Each time the asset is enabled, it refills its static
 * faction-name dropdown from the game's faction data so the inspector can offer names. Picking a
 * faction pads that entry's pool list to six ranks, and editing a pool's text reparses it into
 * number pairs. GetFactionAllocate is the lookup by name.
 */
using System.Collections;
using System.Collections.Generic;
using GameData;
using GamePlugins.InspectorEnhance;
using GamePlugins.CommonTools;
using UnityEditor;
using UnityEngine;

namespace SolriDor
{
    public class FactionPlanData : SerializedScriptableObject
    {
        [LabelText("周期(天,0为关闭方针 )")]
        public int periodDay = 0;

        [LabelText("势力列表")]
        [ListDrawerSettings(CustomAddFunction = nameof(AddFactionAllocate), ListElementLabelName = "GetFactionName")]
        public List<FactionAllocate> listFactionAllocate = new List<FactionAllocate>();
        
        [LabelText("提升经验系数")]
        public float addExpRatio = 1;

        //==================Helper=======================

        private void OnEnable()
        {
            // Unlike FactionNpcFunctionData, no name index is built here; lookups go through
            // GetFactionAllocate.
            UpdateFactionList();
        }

        private void UpdateFactionList()
        {
            if (UnityEngine.Application.isEditor)
            {
                var data = BaseDataClass.GetGameData<FactionDataScriptObject>();

                factionDropDownList.Clear();
                foreach (var item in data.nameDict)
                {
                    var factionData = item.Value;
                    // Static list shared across instances; each enable refills it with the faction
                    // names.
                    factionDropDownList.Add(factionData.UName, factionData.UName);
                }
            }
        }

        private FactionAllocate AddFactionAllocate()
        {
            return new FactionAllocate();
        }

        public static ValueDropdownList<string> factionDropDownList = new ValueDropdownList<string>();
        /// <summary>
        /// Aliases factionDropDownList for the ValueDropdown expression, so the in-place refill
        /// shows through it.
        /// </summary>
        public static IEnumerable factionConfigName = factionDropDownList;

        [System.Serializable]
        public class FactionAllocate
        {
            /// <summary>
            /// Changing the name calls OnFactionChanged, which only pads the pool list; pools
            /// already present stay when switching to another faction.
            /// </summary>
            [BoxGroup("box", false)]
            [LabelText("指定势力")]
            [ValueDropdown("@FactionPlanData.factionConfigName", DropdownHeight = 400)]
            [OnValueChanged(nameof(OnFactionChanged))]
            public string factionName = "未指定势力";

            [LabelText("历练掉落(按位阶)")]
            [ShowIf("@factionName != \"未指定势力\"")]
            [ListDrawerSettings(HideAddButton = true, HideRemoveButton = true, DraggableItems = false)]
            public List<SearchItemPot> listSearchItemPot = new List<SearchItemPot>();

            private void OnFactionChanged()
            {
                CreateSearchItemPotList();
            }

            private string GetFactionName()
            {
                return factionName;
            }

            private void CreateSearchItemPotList()
            {
                // Appends until there are six entries, numbering each by its position: with two
                // entries present, levels 3 to 6 are added. A list already at six or more is left
                // untouched.
                while (listSearchItemPot.Count < 6)
                {
                    var item = new SearchItemPot();
                    item.postLevel = listSearchItemPot.Count + 1;
                    listSearchItemPot.Add(item);
                }
            }
        }

        [System.Serializable]
        public class SearchItemPot
        {
            [LabelText("位阶")]
            [EnableIf("@false")]
            public int postLevel = 0;
            [LabelText("掉落池")]
            [OnValueChanged(nameof(OnPotStringChanged))]
            [Multiline(2)]
            public string potString = "";

            [EnableIf("@false")]
            public List<Vector2Int> potList = new List<Vector2Int>();

            void OnPotStringChanged()
            {
                potList.Clear();
                // An empty string or one ending in a comma leaves potList empty, since it was
                // cleared just above.
                if (potString.Length <= 0 || potString[potString.Length - 1] == ',')
                {
                    return;
                }
                string[] strArray = potString.Split(',');
                int x = 0;
                // Splits "101,5,102,3" into (101,5) and (102,3): even indexes hold x, and odd
                // indexes complete a pair. An odd count drops the last number. A non-numeric part
                // makes int.Parse throw, leaving only the pairs added before it.
                for(int i = 0; i < strArray.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        x = int.Parse(strArray[i]);
                    }
                    else
                    {
                        potList.Add(new Vector2Int(x, int.Parse(strArray[i])));
                    }
                }
            }
        }

        public FactionAllocate GetFactionAllocate(string factionName)
        {
            // Returns the first entry with that name, or null when none matches; unlike dicData in
            // FactionNpcFunctionData, the earliest duplicate wins.
            return listFactionAllocate.Find(factionAllocate=> factionAllocate.factionName == factionName);
        }
    }
}
