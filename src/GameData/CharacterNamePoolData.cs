/*
 * Defines one name-pool record holding a list of name strings, read from the nameLib key and tied
 * to its table through GetCurrentData.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;

namespace GameData{
    [Serializable]
    public class CharacterNamePoolData : BaseDataStorageClass
    {
        [LabelText("名字库")]
        [JsonProperty("nameLib")]
        public string[] NameLib;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CharacterNamePoolDataScriptObject>();
        }
    } 

}
