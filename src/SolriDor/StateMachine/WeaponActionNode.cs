/*
 * Story action that changes the player's weapon appearance to the type number in AniName. It
 * passes itself to the static OnPlayAction and then runs the base OnPlay. It derives from the NPC
 * selection base, but ShowMode returns false, and Skip is not overridden.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{
    //主角武器外观
    [System.Serializable]
    public class WeaponActionNode : NpcSelectionBaseNode
    {
        [LabelText("武器种类")]
        [LabelWidth(52)]
        public int AniName = 0;

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(WeaponActionNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "更换主角武器形象";
        }

        public override bool ShowMode()
        {
            return false;
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }
    }
}
