/*
 * Holds per-faction settings for NPC interactions, plus shared relation, cooldown and sparring
 * values, in a serialized asset edited through inspector attributes. Designers fill
 * listFactionAllocate. Each time the asset is enabled, it refills a static faction-name dropdown
 * from the FactionDataScriptObject game data and rebuilds dicData, a name-keyed index of the same
 * FactionAllocate objects. Each FactionAllocate nests guard rules as RelationSlice entries (each
 * with its PunishData options) and a VisitorData block. It also holds stage-indexed reward lists,
 * read through bounds-checked getters that return 0 past either end.
 */
using System.Collections;
using System.Collections.Generic;
using GameData;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using UnityEngine;

namespace SolriDor
{
    public class FactionNpcFunctionData : SerializedScriptableObject
    {
        /// <summary>
        /// Not edited directly: init fills it from listFactionAllocate, so it holds the same
        /// FactionAllocate objects (references, not copies) as the list stood at the last OnEnable.
        /// </summary>
        [HideInInspector]
        public Dictionary<string, FactionAllocate> dicData = new Dictionary<string, FactionAllocate>();

        /// <summary>
        /// Element labels come from FactionAllocate.GetFactionName, and the add button goes through
        /// AddFactionAllocate, so a new entry starts with the default placeholder faction name.
        /// </summary>
        [LabelText("势力列表")]
        [ListDrawerSettings(CustomAddFunction = nameof(AddFactionAllocate), ListElementLabelName = "GetFactionName")]
        public List<FactionAllocate> listFactionAllocate = new List<FactionAllocate>();

        /// <summary>
        /// Each gain value in this group is paired with a cap field; this class only stores them
        /// and applies neither.
        /// </summary>
        [Space]
        [Title("头目通用配置", null, TitleAlignments.Left, true, true)]
        [LabelText("问候增加势力关系")]
        public int relationHelloFaction = 0;

        [LabelText("问候增加势力关系上限")]
        public int relationHelloFactionMax = 0;

        [LabelText("问候CD(刻)")]
        public int helloCD = 0;
        
        /// <summary>
        /// Buff names kept as plain strings; nothing here checks them against buff data.
        /// </summary>
        [LabelText("切磋功力压制(Buff)")]
        public List<string> listTrialBuff = new List<string>();

        [LabelText("请安增加个人关系")]
        public int relationGreetingNpc = 0;

        [LabelText("请安增加个人关系上限")]
        public int relationGreetingNpcMax = 0;

        [LabelText("请安增加势力关系")]
        public int relationGreetingFaction = 0;

        [LabelText("请安增加势力关系上限")]
        public int relationGreetingFactionMax = 0;

        [LabelText("请安CD(刻)")]
        public int relationGreetingCD = 0;

        [LabelText("内门切磋胜利个人关系增加")]
        public int trialInWinRelationNpc = 0;

        /// <summary>
        /// MinValue(0) keeps this non-negative in the inspector, so the amount is stored as a
        /// magnitude, as the label's note about entering a positive number asks.
        /// </summary>
        [LabelText("内门切磋失败个人关系减少(正数)")]
        [MinValue(0)]
        public int trialInFailRelationNpc = 0;

        private void OnEnable()
        {
            // Refills the shared static dropdown with every faction name on each enable.
            UpdateFactionList();
            // The index is rebuilt only here, so edits made to the list after the asset is enabled
            // reach dicData only on the next enable.
            init();
        }

        private void init()
        {
            // Clearing first drops keys for entries removed from the list since the last rebuild.
            dicData.Clear();
            foreach (var item in listFactionAllocate)
            {
                // Two entries with the same faction name, such as two left at the default
                // unassigned name, do not throw; the later entry in the list wins.
                dicData[item.factionName] = item;
            }
        }

        private void UpdateFactionList()
        {
            // The game faction data is read only in the editor; in a player build the dropdown
            // keeps whatever it already held, empty by default.
            if (UnityEngine.Application.isEditor)
            {
                var data = BaseDataClass.GetGameData<FactionDataScriptObject>();

                // Clearing and refilling, rather than assigning a new list, keeps
                // factionConfigName in step, since it refers to this same list object.
                factionDropDownList.Clear();
                foreach (var item in data.nameDict)
                {
                    var factionData = item.Value;
                    // Each faction's UName is both the shown text and the stored value, so an
                    // entry's factionName ends up holding that UName.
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
        /// Exposed as IEnumerable under a second name for the ValueDropdown expression on
        /// FactionAllocate.factionName; it aliases factionDropDownList, so both names see the same
        /// items.
        /// </summary>
        public static IEnumerable factionConfigName = factionDropDownList;

        [System.Serializable]
        public class FactionAllocate
        {
            [BoxGroup("box", false)]
            [LabelText("指定势力")]
            [ValueDropdown("@FactionNpcFunctionData.factionConfigName", DropdownHeight = 400)]
            public string factionName = "未指定势力";

            [BoxGroup("box", false)]
            [Title("守卫配置", null, TitleAlignments.Left, true, true)]
            [LabelText("本门进入时 (按关系大到小配置)")]
            [ListDrawerSettings(CustomAddFunction = nameof(AddNewSlice), ShowIndexLabels = true)]
            public List<RelationSlice> listRelationSlice = new List<RelationSlice>();

            [BoxGroup("box", false)]
            [LabelText("外门进入时")]
            public VisitorData visitorData = new VisitorData();

            [BoxGroup("box", false)]
            [Title("头目配置", null, TitleAlignments.Left, true, true)]
            [LabelText("切磋需要名声>=")]
            public int trialRepLevel = 0;

            /// <summary>
            /// Indexed by stage through GetTrialWinExp, as listTrialWinRepExp is through
            /// GetTrialWinRepExp; any stage beyond the list's end yields 0.
            /// </summary>
            [LabelText("外门切磋胜利实战经验")]
            public List<int> listTrialWinExp = new List<int>();

            [LabelText("外门切磋胜利名声经验")]
            public List<int> listTrialWinRepExp = new List<int>();
            
            [LabelText("外门切磋失败经验")]
            public int trialFailExp = 0;

            [LabelText("外门切磋CD(刻)")]
            public int trialCDOut = 0;

            /// <summary>
            /// presentMoney and presentFactionRelation are separate lists; nothing here keeps their
            /// lengths equal, and this class has no getter for them.
            /// </summary>
            [LabelText("交好钱数(正数)")]
            [MinValue(0)]
            public List<int> presentMoney = new List<int>();
            
            [LabelText("交好提升关系")]
            public List<int> presentFactionRelation = new List<int>();

            [LabelText("交好CD(刻)")]
            public int presentCD = 0;

            [LabelText("内门切磋胜利实战经验")]
            public List<int> listTrialInWinBattleExp = new List<int>();

            [LabelText("内门切磋胜利名声经验")]
            public List<int> listTrialInWinRepExp = new List<int>();

            [LabelText("内门切磋失败实战经验")]
            public int trialInFailBattleExp = 0;

            [LabelText("内门切磋CD(刻)")]
            public int trialInCDOut = 0;

            [BoxGroup("box", false)]
            [LabelText("加入势力的事件")]
            public string joinFactionStory = "";

            [BoxGroup("box", false)]
            [LabelText("退出势力的事件")]
            public string exitFactionStory = "";

            private string GetFactionName()
            {
                return factionName;
            }

            private RelationSlice AddNewSlice()
            {
                return new RelationSlice();
            }

            /// <summary>
            /// Out-of-range stages, whether negative or at or past Count, return 0 instead of
            /// throwing. With the list {10, 20, 30}, stage 2 gives 30, and stage 3 or -1 gives 0.
            /// The three getters below follow the same pattern on their own lists.
            /// </summary>
            public int GetTrialInWinBattleExp(int stage)
            {
                if (stage >= 0 && stage < listTrialInWinBattleExp.Count)
                {
                    return listTrialInWinBattleExp[stage];
                }

                return 0;
            }

            public int GetTrialWinExp(int stage)
            {
                if (stage >= 0 && stage < listTrialWinExp.Count)
                {
                    return listTrialWinExp[stage];
                }

                return 0;
            }

            public int GetTrialInWinRepExp(int stage)
            {
                if (stage >= 0 && stage < listTrialInWinRepExp.Count)
                {
                    return listTrialInWinRepExp[stage];
                }

                return 0;
            }

            public int GetTrialWinRepExp(int stage)
            {
                if (stage >= 0 && stage < listTrialWinRepExp.Count)
                {
                    return listTrialWinRepExp[stage];
                }

                return 0;
            }
        }


        [System.Serializable]
        public class RelationSlice
        {
            [LabelText("关系上限")]
            public int limitRelationMax = 0;

            [LabelText("选项")]
            [ListDrawerSettings(CustomAddFunction = nameof(AddPunishData), ListElementLabelName = "GetPunishTypeName")]
            public List<PunishData> listPunishData = new List<PunishData>();

            public enum PunishType
            {
                交钱,
                交道具,
                关禁闭,
                Debuff,
                拒绝后战斗,
            }

            [System.Serializable]
            public class PunishData
            {
                [LabelText("类型")]
                public PunishType punishType = PunishType.交钱;

                /// <summary>
                /// GetParamName supplies the label from punishType. The field is hidden for Debuff,
                /// the one type GetParamName gives no text for, and MinValue(0) keeps it
                /// non-negative.
                /// </summary>
                [LabelText("@GetParamName()")]
                [ShowIf("@punishType != PunishType.Debuff")]
                [MinValue(0)]
                public int param = 0;

                [LabelText("@GetParamStringName()")]
                [ShowIf("@punishType == PunishType.Debuff || punishType == PunishType.拒绝后战斗 || punishType == PunishType.关禁闭 || punishType == PunishType.交道具")]
                public string paramString = "";

                public string GetPunishTypeName()
                {
                    // Returns the enum member's own name for each of the five types; the empty
                    // string is reached only for a numeric value outside the enum.
                    if (punishType == PunishType.交钱)
                    {
                        return "交钱";
                    }
                    else if (punishType == PunishType.交道具)
                    {
                        return "交道具";
                    }
                    else if (punishType == PunishType.关禁闭)
                    {
                        return "关禁闭";
                    }
                    else if (punishType == PunishType.Debuff)
                    {
                        return "Debuff";
                    }
                    else if (punishType == PunishType.拒绝后战斗)
                    {
                        return "拒绝后战斗";
                    }

                    return "";
                }

                /// <summary>
                /// Supplies paramString's label; returns empty for 交钱, whose paramString is hidden
                /// anyway.
                /// </summary>
                string GetParamStringName()
                {
                    if (punishType == PunishType.Debuff)
                    {
                        return "名称";
                    }
                    else if (punishType == PunishType.交道具)
                    {
                        return "道具类型";
                    }
                    else if (punishType == PunishType.拒绝后战斗)
                    {
                        return "预设战斗名";
                    }
                    else if (punishType == PunishType.关禁闭)
                    {
                        return "添加事件标记";
                    }

                    return "";
                }

                /// <summary>
                /// Supplies param's label; returns empty for Debuff, whose param is hidden anyway.
                /// </summary>
                string GetParamName()
                {
                    if (punishType == PunishType.交钱)
                    {
                        return "钱数";
                    }
                    else if (punishType == PunishType.交道具)
                    {
                        return "道具品质";
                    }
                    else if (punishType == PunishType.拒绝后战斗)
                    {
                        return "失败减关系";
                    }
                    else if (punishType == PunishType.关禁闭)
                    {
                        return "天数(显示用)";
                    }

                    return "";
                }
            }

            /// <summary>
            /// Used by the add button of listPunishData, so a new row starts as 交钱 with param 0 and
            /// an empty string.
            /// </summary>
            public PunishData AddPunishData()
            {
                return new PunishData();
            }
        }

        [System.Serializable]
        public class VisitorData
        {
            [LabelText("本门开战关系<=")]
            public int fightRelation = 0;

            [LabelText("要求名声>")]
            public int RepLevel = 0;

            [LabelText("要求道具")]
            public string itemName = "";
        }
    }
}
