/*
 * Story action that tells the NPC with NpcID to hold its current position (坚守) or release it (解除).
 * It calls the static OnPlayAction and then the base OnPlay. UseDelay returns false, and Skip
 * replays OnPlay so the command still takes effect. An editor-only preview turns NpcID into a
 * name.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
using SaveData;
using GameData;

namespace SolriDor.StateMachine
{
    //NPC坚守不动
    [System.Serializable]
    public class ScheduleNode : ActiveBaseNode
    {
        public enum COMMAND
        {
            坚守, 解除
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
        /// Init does not call this method, so the preview is blank until NpcID is edited. ID 0
        /// shows a notice that the player cannot be controlled. A found NPC shows UName, with a
        /// suffix when not unique, and a missing one shows 没有找到 plus the ID.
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
        public delegate void ONPLAY(ScheduleNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "NPC坚守当前位置";
        }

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
