/*
 * Declares one battlefield record. It holds a map number, three arrays of formation areas
 * (attacking side, defending side and town guards) and a background music string. Each field is
 * bound to a JSON key by JsonProperty and shown in the inspector under its LabelText caption.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEditor;
using UnityEngine;

namespace GameData
{
    public class DLCBattleFieldData : BaseDataStorageClass
    {
        [LabelText("使用地图")]
        [JsonProperty("map")]
        public int Map;

        [LabelText("攻击方布阵区域")]
        [JsonProperty("attackFactionFormationArea")]
        public KeyWithValues[] AttackFactionFormationArea;

        [LabelText("防守方布阵区域")]
        [JsonProperty("defendFactionFormationArea")]
        public KeyWithValues[] DefendFactionFormationArea;

        [LabelText("城镇守军布阵区域")]
        [JsonProperty("guardsFormationArea")]
        public KeyWithValues[] GuardsFormationArea;

        [LabelText("背景音乐")]
        [JsonProperty("bgm")]
        public string Bgm;

        /// <summary>
        /// Returns the table this record type belongs to: the DLCBattleFieldDataScriptObject
        /// instance that the inherited GetGameData resolves.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCBattleFieldDataScriptObject>();
        }
    }
}
