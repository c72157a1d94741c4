/*
 * Offers a choice of one item among several, with an optional line of dialogue. talkMsg sets who
 * speaks and which text key is shown, and items holds the candidate item and count pairs. Init
 * refreshes each entry's display name and color through HappenBaseNode.OnItemIDChangedAction, and
 * so does an edit to an entry's item ID. OnResult passes the whole node to the static
 * OnResultAction handler.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable, NodeWidth(400)]
    public class ChangeItemsSelectNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeItemsSelectNode self);
        public static ONRESULT OnResultAction;

        [HideLabel, HorizontalGroup]
        public TalkMessage talkMsg;

        /// <summary>
        /// Created with four slots, and the drawer is read-only, so the inspector cannot change the
        /// count; slots may still be null.
        /// </summary>
        [LabelText("多选一"), ListDrawerSettings(IsReadOnly = true, Expanded = true), HorizontalGroup(MinWidth = 80)]
        public ItemSelection[] items = new ItemSelection[4];

        private void OnItemIDChanged()
        {
            foreach (var item in items)
            {
                // Null slots are skipped, so a partly filled array does not stop the refresh of
                // the other entries.
                if (item != null)
                {
                    item.OnItemIDChanged();
                }
            }
        }

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "多选一玩家获得物品";
            OnItemIDChanged();
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [Serializable]
        public class ItemSelection
        {
            [NonSerialized]
            [ShowInInspector]
            [LabelText("")]
            [GUIColor("ItemColor")]
            [OnValueChanged(nameof(OnItemNameChanged), false)]
            string ItemName = "查不到道具";

            [NonSerialized]
            Color ItemColor = Color.white;

            [LabelText("道具ID"), OnValueChanged(nameof(OnItemIDChanged), false), HorizontalGroup, LabelWidth(38)]
            public int ItemID = 0;

            /// <summary>
            /// MinValue limits only inspector edits to at least 1; the serialized value is not
            /// checked here.
            /// </summary>
            [LabelText("数量"), MinValue(1), HorizontalGroup, LabelWidth(26)]
            public int ItemNum = 1;

            private void OnItemNameChanged()
            {
                OnItemIDChanged();
            }

            public void OnItemIDChanged()
            {
                HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID, out ItemName, out ItemColor);
            }
        }

        [Serializable]
        public class TalkMessage
        {
            public enum SelectionMode { 无对话, ID, Team }

            [SerializeField, EnumToggleButtons, HideLabel]
            public SelectionMode mode = SelectionMode.ID;

            /// <summary>
            /// A read-only preview of the dialogue text, filled only when text is edited, so after
            /// loading it stays unset until the key changes.
            /// </summary>
            [NonSerialized, ShowInInspector, DisableIf("@true"), ShowIf("@mode!=SelectionMode.无对话"), LabelText(""), MultiLineProperty(4)]
            string MsgTip;

            /// <summary>
            /// Shown only when showImage is on and a dialogue mode other than 无对话 is chosen.
            /// </summary>
            [LabelText("立绘后缀"), HorizontalGroup("BottomImage"), ShowIf("@showImage && mode!=SelectionMode.无对话"), LabelWidth(50)]
            public string face;

            [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnNpcIDChanged), false)]
            public int NpcID = 0;

            [ShowInInspector, HideLabel, HorizontalGroup("BottomName"), ShowIf("@mode==SelectionMode.ID"), EnableIf("@false")]
            string NpcName = "";

            [ShowIf("@mode==SelectionMode.Team"), LabelText("队中位置")]
            public int Index = 0;

            /// <summary>
            /// An edit here re-runs the same handler as an NpcID edit, so the shown NPC text
            /// refreshes.
            /// </summary>
            [LabelText("改名(可不填)"), OnValueChanged(nameof(OnNpcIDChanged), false), ShowIf("@mode!=SelectionMode.无对话")]
            public string showNpcName = "";

            [LabelText("显示立绘"), HorizontalGroup("BottomImage"), ShowIf("@mode!=SelectionMode.无对话"), LabelWidth(60)]
            public bool showImage = true;

            [OnValueChanged(nameof(OnChangeText), false), LabelText("对话key"), ShowIf("@mode!=SelectionMode.无对话")]
            public string text = "";

            private void OnChangeText()
            {
                MsgTip = GetString(text);
            }

            public string GetString(string key)
            {
                // Returns null when no lookup is assigned to StoryDefaultNode.GetStringAction.
                return StoryDefaultNode.GetStringAction?.Invoke(key);
            }

            private void OnNpcIDChanged()
            {
                NpcName = "转义功能未开放";
            }
        }
    }
}
