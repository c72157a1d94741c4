/*
 * Story action that restores an NPC's original name. The target is given only by NpcID, and
 * ShowMode is overridden to return false. OnPlay hands the node to the static OnPlayAction and
 * then runs the base OnPlay. Skip replays OnPlay, so the rename still happens when skipped.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
using SaveData;
using GameData;

namespace SolriDor.StateMachine
{
    //恢复NPC原名
    [System.Serializable]
    public class RevertNpcNameNode : NpcSelectionBaseNode
    {
        [OnValueChanged(nameof(OnNpcIDChanged))]
        public int NpcID = 0;

        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false")]
        [System.NonSerialized]
        string NpcName = "";

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(RevertNpcNameNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "NPC恢复原名";
            OnNpcIDChanged();
        }

        public override bool ShowMode()
        {
            return false;
        }

        /// <summary>
        /// Editor-only preview that does nothing at runtime or in play mode. ID 0 shows 不能为0, an ID
        /// missing from the character pool shows 没有找到 plus the ID, and a non-unique NPC gets a
        /// suffix after its UName.
        /// </summary>
        void OnNpcIDChanged()
        {
            if (Application.isEditor == false) return;
            if (Application.isPlaying) return;
            if (NpcID == 0)
            {
                NpcName = "不能为0";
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
