/*
 * Links an entry to the carriage world-map icon ID its label names, read from the "IconID" key;
 * GetCurrentData returns the MapIDToCabIconConfigScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapIDToCabIconConfig: BaseDataStorageClass
    {
        [LabelText("对应马车大地图图标ID")]
        [JsonProperty("IconID")]
        public int IconID;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapIDToCabIconConfigScriptObject>();
        }
    }
}
