/*
 * Holds a kungfu and its level for a partner chosen by ID or by team position, and OnResult hands
 * the node to OnResultAction. In the editor, outside play mode, an edit to the kungfu ID looks the
 * kungfu up in KungfuDataScriptObject. Its localized name is then shown read-only beside the ID.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeKungfuNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeKungfuNode self);
        public static ONRESULT OnResultAction;

        public enum SelectionMode { ID, 队中位置 }

        [SerializeField]
        [ShowInInspector]
        [EnumToggleButtons()]
        [LabelText("")]
        public SelectionMode mode = SelectionMode.ID;

        /// <summary>
        /// The InfoBox only warns when Index is 0; nothing here blocks that value.
        /// </summary>
        [ShowIf("@mode==SelectionMode.队中位置"), LabelText("位置"), InfoBox("不能为玩家位置", InfoMessageType.Info, VisibleIf = "@Index == 0", InfoMessageType = InfoMessageType.Warning)]
        public int Index = 0;

        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID"), EnableIf("@false"), OnValueChanged(nameof(OnPartnerNameChanged), false)]
        string partnerName = "";

        [ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerIDChanged), false)]
        public int npcID = 0;

        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }

        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false"), OnValueChanged(nameof(OnKungfuNameChanged), false)]
        string kungfuName = "";

        private void OnKungfuNameChanged()
        {
            OnKungfuIDChanged();
        }

        [OnValueChanged(nameof(OnKungfuIDChanged), false), HorizontalGroup, LabelText("武功ID"), LabelWidth(36)]
        public int kungfuID = 0;

        [LabelText("等级"), HorizontalGroup(MaxWidth = 60), LabelWidth(26)]
        public int kungfuLv = 1;

        private void OnKungfuIDChanged()
        {
            // The lookup runs only in the editor outside play mode, so at runtime kungfuName is
            // left as it is.
            if (!UnityEngine.Application.isEditor || UnityEngine.Application.isPlaying)
            {
                return;
            }
            // Set first, so an unknown ID leaves this text showing instead of a stale name.
            kungfuName = "需要武功ID";
            var kungfu = BaseDataClass.GetGameData<KungfuDataScriptObject>()?.GetData(kungfuID);
            if (kungfu != null)
            {
                // The key is "KunfuName_" followed by UName; a UName of Sword gives
                // KunfuName_Sword. With no string handler assigned, the name becomes null.
                kungfuName = StoryDefaultNode.GetStringAction?.Invoke("KunfuName_" + kungfu.UName);
            }
        }

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "获得武功或绝学";
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
