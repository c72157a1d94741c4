using System;
using GamePlugins.InspectorEnhance;
using JetBrains.Annotations;
using UnityEngine;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class WorldMapIconTopNode : ResultBaseNode
    {
        public static ONRESULT OnResultAction;
        public static ONWORLDMAPIDCHANGED OnWorldMapIDChangedAction;
        public delegate void ONRESULT(WorldMapIconTopNode self);
        public delegate void ONWORLDMAPIDCHANGED(WorldMapIconTopNode self);

        [NonSerialized, LabelText(""), OnValueChanged("OnWorldMapNameChanged")]
        public string worldMapName = "";
        [LabelText("大地图ID"), OnValueChanged("OnWorldMapIDChanged")]
        public int worldMapID = 0;

        public enum Mode
        {
            静态,
            悬赏,
        }

        [EnumToggleButtons, LabelText("")]
        public Mode mode = Mode.静态;

        [NonSerialized, ShowInInspector, LabelText(""), ShowIf("@mode == Mode.静态", true), OnValueChanged("OnMapNameChanged")]
        private string mapName = "";
        [LabelText("场景ID"), ShowIf("@mode == Mode.静态", true), OnValueChanged("OnMapIDChanged")]
        public int mapID = 0;

        [LabelText("图标名"), ShowIf("@mode == Mode.悬赏 && isShow", true), LabelWidth(54)]
        public string iconPath = "";
        [LabelText("图标坐标"), ShowIf("@mode == Mode.悬赏 && isShow", true), LabelWidth(54)]
        public Vector2Int iconPos = Vector2Int.zero;

        [LabelText("目的地图"), ShowIf("@mode == Mode.悬赏", true), LabelWidth(54)]
        public int targetMap = 0;
        [LabelText("目的坐标"), ShowIf("@mode == Mode.悬赏 && isShow", true), LabelWidth(54)]
        public Vector2Int targetPos = Vector2Int.zero;
        [LabelText("目的朝向"), ShowIf("@mode == Mode.悬赏 && isShow", true), LabelWidth(54)]
        public TileDirection targetDir;

        [LabelText("可见"), LabelWidth(26), HorizontalGroup(0, 0)]
        public bool isShow = true;
        [LabelText("横幅提示"), LabelWidth(54), ShowIf("@isShow", true), HorizontalGroup(0, 0)]
        public bool isShowLogByVisible = true;

        private void OnWorldMapNameChanged() { OnWorldMapIDChanged(); }
        private void OnMapNameChanged() { OnMapIDChanged(); }
        public bool IsWorldMapID()
        {
            return worldMapID >= CommonConst.WORLDMAP_DEFAULT_ID && worldMapID < 1100;
        }
        private void OnWorldMapIDChanged()
        {
            OnWorldMapIDChangedAction?.Invoke(this);
        }
        private void OnMapIDChanged()
        {
            if (StoryDefaultNode.HasLocStringAction?.Invoke("WMapName_" + mapID.ToString()) == false)
            {
                mapName = "需要场景ID";
            }
            else
            {
                mapName = StoryDefaultNode.GetStringAction?.Invoke("WMapName_" + mapID.ToString());
            }
        }
        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "显隐大地图图标";

            OnMapIDChanged();
            OnWorldMapIDChanged();
            base.Init();
        }
#endif
    }
}
