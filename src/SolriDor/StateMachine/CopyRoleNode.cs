/*
 * Node that copies an NPC, chosen by ID or team position through the base class's mode, using a
 * dummy template ID. OnPlay raises a static hook with the node and then completes. Skip replays
 * OnPlay, so the hook fires even when the node is skipped. In the editor, NpcName is a read-only
 * label built from character data, and an ID of 0 reads as the player.
 */
using UnityEngine;
using System;
using XNode;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using GameData;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{

	[Serializable]
    public class CopyRoleNode : NpcSelectionBaseNode
    {
        public delegate void ONPLAY(CopyRoleNode self);
        public  static ONPLAY OnPlayAction = null;


        [ShowIf("@mode==SelectionMode.ID",true)]
        [LabelText("复制ID")]
        [OnValueChanged("OnNpcIDChanged",false)]
        public int NpcID = 0;
       
        /// <summary>
        /// Display only, not serialized; it is rebuilt by OnNpcIDChanged and kept read-only.
        /// </summary>
        [NonSerialized]
        [ShowIf("@mode==SelectionMode.ID",true)]
        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false")]
        string NpcName ="";
        [ShowIf("@mode==SelectionMode.Team",true)]
        [LabelText("队中位置")]
        public int Index = 0;

		[LabelText("假人模板ID")]
		public int TempID = 0;

		protected override void Init()
		{
			// The default name applies only to an unnamed node, and the label refresh also runs
			// whenever the node is opened again.
			if (name.Length <= 0)
				name = "复制NPC";

			//更改大小重新启动时改变
			OnNpcIDChanged();
		}

		void OnNpcIDChanged()
        { 
             // Runs only in the editor outside play mode, so builds and play sessions never touch
             // the character data.
             if (!Application.isEditor || Application.isPlaying)
                return;
            if (NpcID == 0)
            {
                NpcName = "玩家自己";
                return;
            }
            // If the data asset is missing, npcData is null and the label reports the ID as not
            // found.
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
                NpcName = string.Format("没有找到 {0}", NpcID);
        
        }

        public override void OnPlay()
        {
             OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        /// <summary>
        /// 在正常情况下 是用来解决 运行时预览 的
        /// 但是如果是全屏的节点 例如  BackgroundActive 这时候就需要手动调用一次 OnComplated 来运行逻辑
        /// </summary>
        public override void Skip()
        {
             // Skip does not call base.Skip; it replays OnPlay, so the copy request is still sent
             // and completion comes through base.OnPlay.
             OnPlay();
        }
    }

}
