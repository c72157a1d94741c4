/*
 * Condition node for an equipped item: the character is chosen by NPC ID or team position, and the
 * item by ItemID. Checks go through two static hooks. A third, OnItemIDChangedAction, receives the
 * whole node whenever the item ID or name field changes, so it can refresh ItemName and ItemColor
 * for the editor. Init sets a default name, writes the partner label and triggers that item
 * refresh.
 */
using System.Collections.Generic;
using GameData;
using GameEnum;
using GamePlugins.InspectorEnhance;
using MapObject;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [System.Serializable, NodeWidth(200), NodeTint(120, 100, 30)]
    public class HaveEquipCondition : ConditionNode
    {
        public delegate bool CHECKEXTRA(HaveEquipCondition self, object[] extra);

        public static CHECKEXTRA CheckExtraAction;

        public delegate bool CHECKALLCONNECTNODE(HaveEquipCondition self);

        public static CHECKALLCONNECTNODE CheckAllConnectNodeAction;
        
        public delegate void ONITEMIDCHANGED(HaveEquipCondition self);  
        public static ONITEMIDCHANGED OnItemIDChangedAction; 
        
        public enum SelectionMode
        {
            ID,  
            队中位置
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

        /// <summary>
        /// Not saved; the inspector tints it with ItemColor, which is also unsaved and starts white
        /// after each load unless the item hook changes it.
        /// </summary>
        [System.NonSerialized, LabelText(""), GUIColor(nameof(ItemColor)),
         OnValueChanged(nameof(OnItemNameChanged))]
        public string ItemName = "";

        [System.NonSerialized, HideInInspector] public Color ItemColor = Color.white; 

        [LabelText("装备ID"), OnValueChanged(nameof(OnItemIDChanged))]
        public int ItemID = 0;
        [LabelText("取反")]
        public bool Negate = false;

        protected override void Init()
        {
            if (name.Length <= 0) name = "需要装备";
            OnPartnerIDChanged();
            // Goes through OnItemNameChanged, which only forwards to OnItemIDChanged, so the
            // effect is the same as an ID change.
            OnItemNameChanged();
        }
        
        public override bool CheckExtra(params object[] extra)
        {
            // Without a hook the extra check passes, while the connection check below fails.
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
            // Same fixed text for any partnerID; no lookup happens.
            partnerName = "转义功能未开放";
        }
        
        private void OnItemNameChanged()
        {
            OnItemIDChanged();
        }

        private void OnItemIDChanged()
        {          
          // With a null hook, ItemName and ItemColor keep their current values.
          OnItemIDChangedAction?.Invoke(this);
        }
      
    }
}
