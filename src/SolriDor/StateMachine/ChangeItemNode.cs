/*
 * Holds an item ID and a signed count for a change to the player's bag, and passes itself to
 * OnResultAction in OnResult. In the inspector, the item's name and color are filled in through
 * HappenBaseNode.OnItemIDChangedAction.
 */
using System;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeItemNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeItemNode self);
        public static ONRESULT OnResultAction;

        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [GUIColor("ItemColor")]
        [OnValueChanged(nameof(OnItemNameChanged), false)]
        string ItemName = "查不到道具";

        [NonSerialized]
        [HideInInspector]
        public Color ItemColor = Color.white;

        [OnValueChanged(nameof(OnItemIDChanged), false)]
        public int ItemID = 0;

        [LabelText("数量(+/-)")]
        public int ItemNum = 0;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "获得/扣除玩家背包物品";
            OnItemIDChanged();
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        private void OnItemNameChanged()
        {
            OnItemIDChanged();
        }

        private void OnItemIDChanged()
        {
            // If no lookup handler is assigned, the out fields are left unchanged, so ItemName
            // keeps its default text and ItemColor stays white.
            HappenBaseNode.OnItemIDChangedAction?.Invoke(ItemID, out ItemName, out ItemColor);
        }
    }
}
