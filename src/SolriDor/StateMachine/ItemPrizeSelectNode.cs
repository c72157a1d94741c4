/*
 * Defines a graph node that offers a choice of one reward from several item entries, optionally
 * with a line of dialogue from an NPC or a team member. ItemSelection and TalkMessage are
 * serializable sub-objects edited inline, each refreshing its own display text from external data
 * when edited. Init sets a default name and refreshes every item label. Activation only passes the
 * node to the static OnActiveAction handler and returns the node itself.
 */
using GameData;
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 多选一开启宝箱
    /// </summary>
    [Serializable, NodeWidth(400)]
    public class ItemPrizeSelectNode : HappenBaseNode
    {
        [Serializable]
        public class ItemSelection
        {
            [NonSerialized, ShowInInspector, LabelText(""), GUIColor("ItemColor"), OnValueChanged("OnItemNameChanged")]private string ItemName = "查不到道具";
            [NonSerialized]private Color ItemColor = Color.white;

            [HorizontalGroup, LabelText("道具ID"), LabelWidth(38), OnValueChanged("OnItemIDChanged")]public int ItemID = 0;
            [HorizontalGroup, LabelText("数量"), LabelWidth(26), MinValue(1)]public int ItemNum = 1;
            private void OnItemNameChanged() {
                OnItemIDChanged();
            }

            public void OnItemIDChanged()
            {
                // Fills the name and colour through the shared static hook on HappenBaseNode; if
                // no hook is set, both keep their previous values.
                HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID, out ItemName, out ItemColor);
            }
        }


        [Serializable]
        public class TalkMessage
        {
            /// <summary>
            /// The first value hides every speaker and text field below, since their ShowIf checks
            /// exclude it.
            /// </summary>
            public enum SelectionMode{无对话,ID,Team}
            [SerializeField, EnumToggleButtons, HideLabel] public SelectionMode mode = SelectionMode.ID;

            [ShowIf("@mode==SelectionMode.ID"), OnValueChanged("OnNpcIDChanged")] public int NpcID = 0;
            [ShowInInspector,HideLabel, HorizontalGroup("BottomName"), ShowIf("@mode==SelectionMode.ID"), EnableIf("@false")] private string NpcName = "";
            [ShowIf("@mode==SelectionMode.Team"), LabelText("队中位置")] public int Index = 0;

            [LabelText("改名(可不填)"), ShowIf("@mode!=SelectionMode.无对话"), OnValueChanged("OnNpcIDChanged")] public string showNpcName = "";
            [LabelText("显示立绘"), ShowIf("@mode!=SelectionMode.无对话"), HorizontalGroup("BottomImage"), LabelWidth(60)] public bool showImage = true;
            [LabelText("立绘后缀"), ShowIf("@showImage && mode!=SelectionMode.无对话"), HorizontalGroup("BottomImage"), LabelWidth(50)] public string face;
            [LabelText("对话key"), ShowIf("@mode!=SelectionMode.无对话"), OnValueChanged("OnChangeText")] public string text = "";

            [NonSerialized, ShowInInspector, MultiLineProperty(4), LabelText(""), ShowIf("@mode!=SelectionMode.无对话"), DisableIf("@true")]
            private string MsgTip;
            private void OnChangeText()
            {
                MsgTip = GetString(text);
            }
            public string GetString(string key)
            {
                // A null key throws here; the field defaults to an empty string, which returns the
                // prompt text instead.
                if (key.Length <= 0) return "需要填写Key";
                // If HasLocStringAction is unset, the null result does not equal false, so the
                // check passes and GetStringAction?.Invoke likewise yields null.
                if (StoryDefaultNode.HasLocStringAction?.Invoke(key) == false) return $"本地化数据 中没有{key}";
                return StoryDefaultNode.GetStringAction?.Invoke(key);
            }
            private void OnNpcIDChanged()
            {
                NpcName = "转义功能未开放";
                CharacterPoolData csv = CharacterPoolData.GetPool(NpcID);
                if (csv != null) {
                    if(csv.birthCity!=null)NpcName =
                        "[" + csv.birthCity.Split(',')[0] + "]"
                        + "[" + csv.IDName + "]";
                }
            }
        }
        public delegate void ONACTIVE(ItemPrizeSelectNode self);
        public static ONACTIVE OnActiveAction;

        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;

        [HorizontalGroup, HideLabel]
        public TalkMessage talkMsg;

        [HorizontalGroup(MinWidth = 80), LabelText("多选一"), ListDrawerSettings(IsReadOnly = true, Expanded = true)]
        public ItemSelection[] items = new ItemSelection[4];

        private void OnItemIDChanged()
        {
            foreach (var v in items)
            {
                // Skips slots that were never filled.
                if (v != null)
                {
                    v.OnItemIDChanged();
                }
            }
        }


        protected override void Init()
        {
            if (name.Length <= 0) name = "奖励多选一";
            OnItemIDChanged();
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // Does not call base.OnActive; it returns this node itself.
            return this;
        }
    }
}
