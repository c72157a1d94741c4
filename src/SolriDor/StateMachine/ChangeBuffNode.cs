/*
 * Result node describing a buff change for a set of characters. mode picks which target field
 * applies: partnerID, Index or FactionID, or none for 全队. state picks either adding by buffID or
 * removing by buffTag. The inspector-only name fields are refreshed on Init and whenever the
 * matching ID is edited. OnResult hands the whole node to one static hook.
 */
using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using GameData;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeBuffNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public enum PartnerIO { add, remove }
        public enum SelectionMode { NpcID, 队中位置, 全队, 指定势力 }

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "增减buff/debuff";
            // Both lookups run here so the read-only labels are filled when the node loads, not
            // only after an edit.
            OnPartnerIDChanged();
            OnBuffIDChanged();
            base.Init();
        }

        void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        void OnPartnerIDChanged()
        {
            partnerName = "转义功能未开放";
        }

        void OnBuffIDChanged()
        {
            // Runs only in the editor outside play mode; in a build or in play mode buffName keeps
            // whatever it held.
            if (Application.isEditor == false ||
                Application.isPlaying) return;
            // Set first, so both a missing data asset (caught by the null-conditional) and an
            // unknown ID leave this text in place.
            buffName = "没有找到BuffID";
            var data = BaseDataClass.GetGameData<GameData.BuffDataScriptObject>()?.GetData(buffID);
            if(data != null)
            {
                buffName = data.UName;
            }
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]
        public SelectionMode mode = SelectionMode.NpcID;

        [NonSerialized, ShowInInspector, LabelText(""), OnValueChanged(nameof(OnPartnerNameChanged)), ShowIf("@mode==SelectionMode.NpcID")]
        private string partnerName = "";

        [LabelText("NPC ID"), OnValueChanged(nameof(OnPartnerIDChanged)), ShowIf("@mode==SelectionMode.NpcID")]
        public int partnerID = 0;

        [LabelText("位置"), ShowIf("@mode==SelectionMode.队中位置")]
        public int Index = 0;

        [LabelText("势力ID"), ShowIf("@mode==SelectionMode.指定势力")]
        public int FactionID = 0;

        [LabelText(""), EnumToggleButtons]
        public PartnerIO state = PartnerIO.add;

        [NonSerialized, ShowInInspector, EnableIf("@false"), LabelText(""), ShowIf("@state == PartnerIO.add")]
        private string buffName = "";

        [LabelText("BuffID"), OnValueChanged(nameof(OnBuffIDChanged)), ShowIf("@state == PartnerIO.add")]
        public int buffID = 0;
        [LabelText("Buff标签"), ShowIf("@state == PartnerIO.remove")]
        public string buffTag = "";
        public delegate void ONRESULT(ChangeBuffNode self);
    }
}
