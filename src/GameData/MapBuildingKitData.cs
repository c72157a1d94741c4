/*
 * One building kit entry carrying only an HP value read from the "HP" key; GetCurrentData returns
 * its MapBuildingKitDataScriptObject table.
 */
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
namespace GameData
{
    public class MapBuildingKitData: BaseDataStorageClass
    {
        [LabelText("血量(不能为0)")]
        [JsonProperty("HP")]
        public int HP;
        public override BaseDataClass GetCurrentData(){
            return BaseDataClass.GetGameData<MapBuildingKitDataScriptObject>();
        }
    }
}
