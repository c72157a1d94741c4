/*
 * Holds a new location for one NPC, as a map ID and a position, and hands itself to OnResultAction
 * in OnResult. The NPC display text is editor-only and is rebuilt from the ID handler.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable, DisallowMultipleNodes(0)]
    public class ChangeNpcDestinationNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeNpcDestinationNode self);
        public static ONRESULT OnResultAction;

        /// <summary>
        /// Display text that Init rebuilds, and that edits to NpcID or to this field rebuild
        /// through OnNpcIDChanged.
        /// </summary>
        [NonSerialized]
        [ShowInInspector]
        [LabelText("")]
        [OnValueChanged(nameof(OnNpcNameChanged), false)]
        string NpcName = "";

        [OnValueChanged(nameof(OnNpcIDChanged), false), LabelText("NPC ID")]
        public int NpcID = 0;

        [LabelText("地图")]
        public int mapID = 0;

        /// <summary>
        /// Integer coordinates that go with mapID; they default to (0,0).
        /// </summary>
        [LabelText("坐标"), LabelWidth(60)]
        public Vector2Int pos = Vector2Int.zero;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "修改NPC位置";
            OnNpcIDChanged();
            base.Init();
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }

        private void OnNpcNameChanged()
        {
            OnNpcIDChanged();
        }

        private void OnNpcIDChanged()
        {
            NpcName = "转义功能未开放";
        }
    }
}
