/*
 * Defines one record holding an array of appraisal kinds and an array of appraisal ability levels,
 * read from the Types and Levels keys and tied to its table by GetCurrentData.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;

namespace GameData{
    [Serializable]
    public class CharacterAuthenticateExtendData : BaseDataStorageClass
    {
        [LabelText("鉴定种类")]
        [JsonProperty("Types")]
        public string[] Types;
        [LabelText("鉴定能力等级")]
        [JsonProperty("Levels")]
        public int[] Levels;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CharacterAuthenticateExtendDataScriptObject>();
        }
    } 

}
