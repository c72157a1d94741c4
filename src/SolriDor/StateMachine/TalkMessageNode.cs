/*
 * Configures one line of dialogue in a story graph. It sets the display style (bottom panel, weak
 * line, text bubble, emote bubble or narration), the speaker, an optional display name, a portrait
 * suffix, a localization key and a minimum display time. Many inspector fields appear only when
 * the predicate helpers allow; for example, NpcID is hidden for narration and outside ID mode.
 * Text lookups go through the static GetString delegate, which returns an empty string until game
 * code replaces it. Playing and skipping are both handed to static handlers, and neither calls the
 * base method.
 */
using UnityEngine;
using XNode;
using SaveData;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    // 对话框
    // 从 Load 类出发触发
    [System.Serializable]
    public class TalkMessageNode : NpcSelectionBaseNode
    {
        public enum ShowType
        {
            [LabelText("屏幕下侧")] ScreenBottom,
            [LabelText("弱对白")] Head,
            [LabelText("文字气泡")] TextPop,
            [LabelText("表情气泡")] FacePop,
            [LabelText("旁白")] Aside,
        }

        /// <summary>
        /// The label is computed from the current value by GetShowTypeName, and PropertyOrder(-10)
        /// puts the field first.
        /// </summary>
        [LabelText("@GetShowTypeName()")]
        [LabelWidth(100)]
        [PropertyOrder(-10)]
        public ShowType showType;

        [ShowIf("@showType != ShowType.Aside && mode==SelectionMode.ID")]
        [OnValueChanged(nameof(OnNpcIDChanged))]
        public int NpcID = 0;

        /// <summary>
        /// Read-only name preview, refilled by OnNpcIDChanged on Init and whenever NpcID or
        /// showNpcName is edited.
        /// </summary>
        [ShowInInspector]
        [LabelText("")]
        [HorizontalGroup]
        [ShowIf("@showType != ShowType.Aside && mode==SelectionMode.ID")]
        [EnableIf("@false")]
        string NpcName = "";

        [ShowIf("@showType != ShowType.Aside && mode==SelectionMode.Team")]
        [LabelText("队中位置")]
        public int Index = 0;

        [LabelText("显示名字")]
        [LabelWidth(50)]
        [HorizontalGroup]
        [ShowIf("@CanSetShowName()")]
        public bool showName = true;

        /// <summary>
        /// A localization key rather than a literal name: when it is non-empty, GetNpcNameRuntime
        /// passes it through GetString.
        /// </summary>
        [LabelText("改名(可不填)")]
        [ShowIf("@CanSetNpcName()")]
        [OnValueChanged(nameof(OnNpcIDChanged))]
        public string showNpcName = "";

        [LabelText("立绘后缀")]
        [HorizontalGroup("A")]
        [LabelWidth(50)]
        [ShowIf("@CanSetFace()")]
        public string face;

        [LabelText("显示立绘")]
        [HorizontalGroup("A")]
        [LabelWidth(60)]
        [ShowIf("@showType == ShowType.ScreenBottom")]
        public bool showImage = true;

        [LabelText("@TextLableName()")]
        [OnValueChanged(nameof(OnChangeText))]
        public string text = "";

        /// <summary>
        /// Preview of the localized line, refreshed from text through GetString. It is hidden for
        /// FacePop, where text holds an emote name instead of a key.
        /// </summary>
        [ShowInInspector]
        [ShowIf("@showType != ShowType.FacePop")]
        [DisableIf("@true")]
        [LabelText("")]
        [MultiLineProperty(4)]
        [System.NonSerialized]
        string Tip;

        /// <summary>
        /// Minimum seconds on screen. It is editable for every style except ScreenBottom.
        /// </summary>
        [LabelText("至少停留(秒)")]
        [ShowIf("@CanSetDuration()")]
        public float duration = 3;

        /// <summary>
        /// Same value as the default of duration.
        /// </summary>
        [System.NonSerialized, HideInInspector]
        public const float DEFAULT_MIN_SHOW_TIME = 3f;

        [System.NonSerialized, HideInInspector]
        public int headMsgTimerID = -1;

        /*能修改名字*/
        private bool CanSetShowName()
        {
            return showType == ShowType.TextPop;
        }

        /// <summary>
        /// Requires a non-zero NpcID, so ID 0 cannot get a name override here. showName only has an
        /// inspector toggle in TextPop, so in ScreenBottom it keeps its stored value, which is true
        /// by default.
        /// </summary>
        private bool CanSetNpcName()
        {
            return (showType == ShowType.ScreenBottom || showType == ShowType.TextPop) && showName && NpcID != 0;
        }

        private bool CanSetFace()
        {
            return showImage && showType == ShowType.ScreenBottom;
        }

        private bool CanSetDuration()
        {
            return showType != ShowType.ScreenBottom;
        }

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "对话";
            OnNpcIDChanged();
            OnChangeText();
        }

        /// <summary>
        /// Returns false for narration; for every other style the base class decides.
        /// </summary>
        public override bool ShowMode()
        {
            if (showType == ShowType.Aside)
            {
                return false;
            }
            return base.ShowMode();
        }

        string TextLableName()
        {
            if (showType == ShowType.FacePop)
            {
                return "表情名";
            }
            return "本地化剧情Key";
        }

        void OnChangeText()
        {
            Tip = GetString(text);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the test reads ScreenBottom, or TextPop with
        /// showName, and then requires a non-empty showNpcName. For example, ScreenBottom with
        /// showName false still uses the override. Otherwise the name comes from the character pool
        /// by NpcID: UName, with a suffix when not unique, or 没有找到 plus the ID when missing. NpcID
        /// 0 gets no special case here.
        /// </summary>
        public string GetNpcNameRuntime()
        {
            if ((showType == ShowType.ScreenBottom || showType == ShowType.TextPop && showName) && showNpcName.Length > 0)
            {
                return GetString(showNpcName);
            }
            else
            {
                var npc = BaseDataClass.GetGameData<GameData.CharacterPoolDataScriptObject>()?.GetData(NpcID);
                if (npc != null)
                {
                    if (npc.IsUnique)
                    {
                        return npc.UName;
                    }
                    else
                    {
                        return npc.UName + " (非独特NPC)";
                    }
                }
                else
                    return string.Format("没有找到{0}", NpcID);
            }
        }

        /// <summary>
        /// Editor preview only: returns an empty string in builds and in play mode. For ID 0 it
        /// returns a placeholder saying the player's name is used, and for any other ID it defers
        /// to GetNpcNameRuntime.
        /// </summary>
        public string GetNpcName()
        {
            if (Application.isEditor == false) return "";
            if (Application.isPlaying) return "";
            if (NpcID == 0)
            {
                return "(取玩家名)";
            }
            else
            {
                return GetNpcNameRuntime();
            }
        }

        void OnNpcIDChanged()
        {
            NpcName = GetNpcName();
        }

        /// <summary>
        /// Builds the label shown for showType; a value not listed in the switch yields only the
        /// prefix.
        /// </summary>
        string GetShowTypeName()
        {
            string str = "显示方式:";
            switch (showType)
            {
                case ShowType.Head:
                    return str + "弱对白";
                case ShowType.TextPop:
                    return str + "文字气泡";
                case ShowType.ScreenBottom:
                    return str + "屏幕下侧";
                case ShowType.Aside:
                    return str + "旁白";
                case ShowType.FacePop:
                    return str + "表情气泡";
            }
            return str;
        }

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(TalkMessageNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        /*从 Load 调用全局委托*/
        public delegate void SKIP(TalkMessageNode self);

        /*自身 Skip 调用的 Action*/
        public static SKIP SkipAction = null;

        /*获取字符串委托 程序设置*/
        public delegate string GETSTRING(string key);

        /*获取字符串委托 程序设置*/
        public static GETSTRING GetString = (string key) => { return ""; };

        /// <summary>
        /// Only the handler runs, and base.OnPlay is not called; Skip below likewise omits
        /// base.Skip.
        /// </summary>
        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
        }

        public override void Skip()
        {
            SkipAction?.Invoke(this);
        }
    }
}
