/*
 * One named numeric constant: a single decimal Value read from the JSON key value, found by Uid or
 * UName through its container.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class GameEnvConstData:BaseDataStorageClass
    {

        [LabelText("值")] [JsonProperty("value")]
        public Decimal Value;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<GameEnvConstDataScriptObject>();
        }
    }
}
