/*
 * Condition node for a buff held by a character; the character is picked by NPC ID, by team
 * position or across the team, and the buff by buffID. Two static hooks do the evaluation: one for
 * extra arguments and one for the connection check. For the editor, Init refreshes a partner label
 * and a buff name. The buff name is read from the game's buff data table only while editing
 * outside play mode.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using MapObject;
using UnityEngine;
using XNode;
using Object = UnityEngine.Object;
using GameData;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveBuffCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(HaveBuffCondition self, object[] extra);

        public static CHECKEXTRA CheckExtraAction;

        public delegate bool CHECKALLCONNECTNODE(HaveBuffCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;


        /// <summary>
        /// Chooses which partner fields apply: only the ID member shows partnerID and partnerName,
        /// and only the second member shows Index.
        /// </summary>
        public enum SelectionMode
        {
            ID,  
            队中位置,
            全队每人,
            队中任意
        }

        [SerializeField, ShowInInspector, EnumToggleButtons, LabelText("")]  
        public SelectionMode mode = SelectionMode.ID;

        [System.NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode==SelectionMode.ID"),
         OnValueChanged(nameof(OnPartnerNameChanged))]
        string partnerName = "";

        [LabelText("NPC ID"), ShowIf("@mode==SelectionMode.ID"), OnValueChanged(nameof(OnPartnerIDChanged))]
        public int partnerID = 0;
        
        [ ShowIf("@mode==SelectionMode.队中位置"),LabelText("位置")]
        public int Index = 0;

        [System.NonSerialized, ShowInInspector, LabelText(""),EnableIf("@false")]
        string buffName = "";

        [LabelText("BuffID"), OnValueChanged(nameof(OnBuffIDChanged))]
        public int buffID = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "判断角色带有Buff";
            OnPartnerIDChanged();
            OnBuffIDChanged();
        }


        private void OnBuffIDChanged()
        {
            // In play mode or a build this block is skipped, so buffName keeps whatever it already
            // held.
            if (Application.isEditor && !Application.isPlaying) //如果未运行游戏才执行   
            {
                buffName = "没有找到BuffID";
                var config = BaseDataClass.GetGameData<GameData.BuffDataScriptObject>();
                // A null config makes data null too, so the fallback label set just above stays.
                GameData.BuffData data = config?.GetData(buffID);
                if (data != null)
                {
                    buffName = data.UName;
                }
            }
              
        }
        
        public override bool CheckExtra(params object[] extra)
        {
            if (CheckExtraAction == null)
            {
                return true;
            }
            return CheckExtraAction(this, extra);
        }

        public override bool CheckAllConnectNode(NodePort.IO io, List<ConditionNode> line = null)
        {
            if (CheckAllConnectNodeAction == null)
            {
                return false;
            }
            if (!CheckAllConnectNodeAction(this))
                return false;
              
            return base.CheckAllConnectNode(io, line);
        }


        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }

        private void OnPartnerIDChanged()
        {
            // Writes the same fixed label whatever partnerID holds, so no partner name is looked
            // up here.
            partnerName = "转义功能未开放";
        }
    }
}
