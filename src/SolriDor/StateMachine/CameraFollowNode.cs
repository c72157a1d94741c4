/*
 * Node that asks for the camera to follow a target chosen by mode: an NPC ID, a team position, or
 * a map coordinate, either instantly or as an eased move at uniformSpeed. It does no camera work
 * itself. OnPlay and Skip raise static hooks with the node, then complete through the base class.
 * In the editor, NpcName is a read-only label that is rebuilt from character data when NpcID
 * changes or the node opens.
 */
using UnityEngine;
using System;
using XNode;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using DG.Tweening;
using GameData;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{

    [Serializable]
    public class CameraFollowNode : ActiveBaseNode
    {
        public delegate void ONPLAY(CameraFollowNode self);
        public delegate void SKIP(CameraFollowNode self);
        /// <summary>
        /// Static hooks set by outside code and shared by every node of this type; while they are
        /// null, playing or skipping only completes the node.
        /// </summary>
        public  static ONPLAY OnPlayAction = null;
        public static SKIP SkipAction = null;

        [EnumToggleButtons]
        [LabelText("")]
		[PropertyOrder(-1)]
        public CameraFollowNodeSelectionMode mode = CameraFollowNodeSelectionMode.ID;

        /// <summary>
        /// An ID of 0 is shown as the player in the label built by OnNpcIDChanged.
        /// </summary>
        [ShowIf("@mode==CameraFollowNodeSelectionMode.ID",true)]
        [OnValueChanged("OnNpcIDChanged",false)]
        public int NpcID = 0;
       
        [NonSerialized]
        [ShowIf("@mode==CameraFollowNodeSelectionMode.ID",true)]
        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false")]
        string NpcName ="";
        [ShowIf("@mode==CameraFollowNodeSelectionMode.Team",true)]
        [LabelText("队中位置")]
        public int Index = 0;
     
        [ShowIf("@mode==CameraFollowNodeSelectionMode.坐标" ,true)]
        [LabelText("坐标")]
        [LabelWidth(26)]
        public Vector2Int pos = Vector2Int.zero;
        [LabelText("瞬移")]
        [HorizontalGroup(52)]
        [LabelWidth(26)]
        public bool quickMove = false;

        /// <summary>
        /// Easing and speed are shown only for coordinate mode without an instant move.
        /// </summary>
        [ShowIf("@mode==CameraFollowNodeSelectionMode.坐标 && quickMove == false",true)]
        [HideLabel]
        [HorizontalGroup(85)]
        public Ease easeType = Ease.Linear;

        [ShowIf("@mode==CameraFollowNodeSelectionMode.坐标 && quickMove == false",true)]
        [LabelText("速度")]
        [HorizontalGroup(65)]
        [LabelWidth(26)]
        public float uniformSpeed = 20;

        protected override void Init()
        {
            // A default name is set only when the name is empty, so a renamed node keeps its name.
            if (name.Length <= 0)
                name = "摄像机跟随";

            //更改大小重新启动时改变
            OnNpcIDChanged();
        }

        void OnNpcIDChanged()
        {
            // Returns early in builds and in play mode, so the character data lookup runs only in
            // the editor while not playing.
            if (!Application.isEditor || Application.isPlaying)
                return;
            if (NpcID == 0)
            {
                NpcName = "玩家";
                return;
            }
            // If the data asset is not available, the null-conditional yields null and the label
            // shows the not-found text.
            var npcData = BaseDataClass.GetGameData<CharacterPoolDataScriptObject>()?.GetData(NpcID);


            if (npcData != null)
                if (npcData.IsUnique)
                {
                    NpcName = npcData.UName;
                }
                else
                {
                    NpcName = npcData.UName + " (非独特NPC)";

                }
            else
                NpcName = string.Format("没有找到{0}", NpcID);
        }

        public override void OnPlay()
        {
             // The hook fires before base.OnPlay, so listeners see the node before the shared
             // completion hook fires.
             OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        /// <summary>
        /// 在正常情况下 是用来解决 运行时预览 的
        /// 但是如果是全屏的节点 例如  BackgroundActive 这时候就需要手动调用一次 OnComplated 来运行逻辑
        /// </summary>
        public override void Skip()
        {
            SkipAction?.Invoke(this);
            base.Skip();
        }
    }

}
