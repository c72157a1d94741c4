/*
 * Maps an entry to the scene ID its label names as the mobile one, read from "mapID";
 * GetCurrentData returns the MapIDShiftScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapIDShift: BaseDataStorageClass
    {
        [LabelText("移动端场景ID")]
        [JsonProperty("mapID")]
        public int MapID;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapIDShiftScriptObject>();
        }
    }
}
