/*
 * Story action that removes an NPC, chosen by ID or by team slot through the inherited selection
 * mode, with a vanish effect and an option to return to the pre-creation position. Two static
 * handlers do the work: OnPlayAction on play and SkipAction on skip. OnPlay does not call the base
 * OnPlay, whereas Skip calls base.Skip after its handler. In the editor outside play mode, NpcID
 * is turned into a read-only name preview.
 */
using UnityEngine;
using XNode;
using SaveData;
using GamePlugins.InspectorEnhance;
using GameData;

namespace SolriDor.StateMachine
{
    //NPC消失
    [System.Serializable]
    public class RemoveRoleNode : NpcSelectionBaseNode
    {
        public enum PlayType
        {
            [LabelText("瞬移")] FlashMove,
            [LabelText("闪白")] WhiteLight,
            [LabelText("直接隐藏")] HideImmediate
        }

        [ShowIf("@mode==SelectionMode.ID")]
        [OnValueChanged(nameof(OnNpcIDChanged))]
        public int NpcID = 0;

        [ShowInInspector]
        [LabelText("")]
        [ShowIf("@mode==SelectionMode.ID")]
        [EnableIf("@false")]
        [System.NonSerialized]
        string NpcName = "";

        [ShowIf("@mode==SelectionMode.Team")]
        [LabelText("队中位置")]
        public int Index = 0;

        [LabelText("消失的特效")]
        public PlayType playType;

        [LabelText("返回创建前位置")]
        public bool loadPosBeforeCreate = false;

        /// <summary>
        /// Runs only in the editor while not playing, so builds and play mode never query the
        /// character pool here. ID 0 shows 不能为0. A found NPC shows its UName, with a suffix when it
        /// is not unique. An unknown ID such as 42 shows 没有找到42.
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

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(RemoveRoleNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        /*从 Load 调用全局委托*/
        public delegate void SKIP(RemoveRoleNode self);

        /*自身 Skip 调用的 Action*/
        public static SKIP SkipAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "NPC消失(进虚空)";
            OnNpcIDChanged();
        }

        /// <summary>
        /// Only the handler runs on play; base.OnPlay is not called.
        /// </summary>
        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
        }

        public override void Skip()
        {
            SkipAction?.Invoke(this);
            base.Skip();
        }
    }
}
