/*
 * Story action that enables or disables the NPC routine for NpcID. It calls the static
 * OnPlayAction and then the base OnPlay. UseDelay is overridden to false, and Skip replays OnPlay
 * so the command is applied even when skipped. In the editor outside play mode, NpcID drives a
 * read-only name preview.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
using SaveData;
using GameData;

namespace SolriDor.StateMachine
{
    //控制Npc禁用
    [System.Serializable]
    public class ScheduleEnableNode : ActiveBaseNode
    {
        public enum COMMAND
        {
            启用, 禁用
        }

        [LabelText("")]
        [EnumToggleButtons]
        public COMMAND command;

        [OnValueChanged(nameof(OnNpcIDChanged))]
        public int NpcID = 0;

        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false")]
        [System.NonSerialized]
        string NpcName = "";

        /// <summary>
        /// Init does not call this method, so the preview stays empty until NpcID is edited. ID 0
        /// shows a notice that the player cannot be controlled. Other IDs resolve to UName, with a
        /// suffix if the NPC is not unique, or to 没有找到 plus the ID when not found.
        /// </summary>
        void OnNpcIDChanged()
        {
            if (Application.isEditor == false) return;
            if (Application.isPlaying) return;
            if (NpcID == 0)
            {
                NpcName = "无法控制玩家";
            }
            else
            {
                var npc = BaseDataClass.GetGameData<GameData.CharacterPoolDataScriptObject>()?.GetData(NpcID);
                if (npc != null)
                {
                    if (npc.IsUnique)
                    {
                        NpcName = npc.UName;
                    }
                    else
                    {
                        NpcName = npc.UName + " (非独特NPC)";
                    }
                }
                else
                    NpcName = string.Format("没有找到{0}", NpcID);
            }
        }

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(ScheduleEnableNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "NPC作息";
        }

        /// <summary>
        /// Returns false for this node instead of whatever the base decides.
        /// </summary>
        protected override bool UseDelay()
        {
            return false;
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        public override void Skip()
        {
            OnPlay();
        }
    }
}
