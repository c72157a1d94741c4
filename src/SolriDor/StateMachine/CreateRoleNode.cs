/*
 * Node that creates an NPC, chosen by ID or team position, at a map coordinate. It faces either a
 * fixed direction or, when AutoLookTo is set, another character chosen by ID or team position.
 * Respawn and savePosBeforeCreate are further options carried on the node. OnPlay raises a static
 * hook and then completes, and Skip replays OnPlay so the creation still happens. The editor label
 * flags an ID of 0 as not allowed.
 */
using UnityEngine;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using System;
using XNode;
using GameData;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{
	[Serializable]
    public class CreateRoleNode : NpcSelectionBaseNode
    {
        public delegate void ONPLAY(CreateRoleNode self);
        public  static ONPLAY OnPlayAction = null;


		[ShowIf("@mode==SelectionMode.ID", true)]
		[HorizontalGroup("NPC", MinWidth = 138)]
		[LabelWidth(40)]
		[OnValueChanged("OnNpcIDChanged",false)]
        public int NpcID = 0;
		/// <summary>
		/// Shown only in ID mode, on the same horizontal row as NpcID.
		/// </summary>
		[ShowIf("@mode==SelectionMode.ID", true)]
		[LabelText("队友无效")]
		[HorizontalGroup("NPC")]
		[LabelWidth(50)]

		public bool ignPartner = false;
       
        [NonSerialized]
        [ShowIf("@mode==SelectionMode.ID",true)]
        [ShowInInspector]
        [LabelText("")]
        [EnableIf("@false")]
        string NpcName ="";
        [ShowIf("@mode==SelectionMode.Team",true)]
        [LabelText("队中位置")]
        public int Index = 0;

		[LabelText("地图坐标")]
		public Vector2Int pos;

		/// <summary>
		/// The fixed direction is shown only when AutoLookTo is off; the target fields below are
		/// shown only when it is on.
		/// </summary>
		[LabelText("初始朝向")]
		[ShowIf("@AutoLookTo == false", true)]
		public TileDirection direction;

		[LabelText("朝向指定人物")]
		public bool AutoLookTo = false;

		/// <summary>
		/// Chooses whether the look target is given by TargetNpcID or TargetIndex.
		/// </summary>
		[ShowIf("@AutoLookTo == true", true)]
		[EnumToggleButtons]
		[LabelText("")]
		public SelectionMode targetMode = SelectionMode.ID;
	
		[ShowIf("@AutoLookTo == true && targetMode == SelectionMode.ID", true)]
		[LabelText("目标ID")]
		public int TargetNpcID = 0;
		[ShowIf("@AutoLookTo == true && targetMode==SelectionMode.Team", true)]
		[LabelText("队中位置")]
		public int TargetIndex = 0;

		[LabelText("复活(初始化)")]
		public bool Respawn = false;
		 
		[LabelText("记录创建前位置")]
		public bool savePosBeforeCreate = false;

		protected override void Init()
		{
			if (name.Length <= 0)
				name = "创建NPC";

			//更改大小重新启动时改变
			OnNpcIDChanged();
		}

		void OnNpcIDChanged()
        { 
             // Returns early in builds and in play mode, so the lookup is editor-only.
             if (!Application.isEditor || Application.isPlaying)
                return;
            // Unlike the follow and copy nodes, an ID of 0 here is labeled as invalid rather than
            // as the player.
            if (NpcID == 0)
            {
                NpcName = "不能为0";
                return;
            }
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
             // Replays OnPlay instead of base.Skip, so the creation hook fires on skip and
             // completion comes through base.OnPlay.
             OnPlay();
        }
    }

}
