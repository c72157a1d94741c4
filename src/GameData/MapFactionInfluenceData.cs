/*
 * One faction influence area given by a "pos" integer array and a "radius"; GetCurrentData returns
 * its MapFactionInfluenceDataScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapFactionInfluenceData: BaseDataStorageClass
    {
        [LabelText("坐标点")]
        [JsonProperty("pos")]
        public int[] Pos;
        [LabelText("半径")]
        [JsonProperty("radius")]
        public int Radius;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapFactionInfluenceDataScriptObject>();
        }
    }
}
