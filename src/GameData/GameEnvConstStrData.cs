/*
 * String counterpart of the numeric constant rows: one Value read from the JSON key value, reached
 * by Uid or UName through GameEnvConstStrDataScriptObject.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class GameEnvConstStrData:BaseDataStorageClass
    {

        [LabelText("字符串值")] [JsonProperty("value")]
        public String Value;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<GameEnvConstStrDataScriptObject>();
        }
    }
}
