/*
 * Defines one CabNpcConfig record from JSON: a speed, an event trigger probability and a carriage
 * animation index, with GetCurrentData returning its owning table.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;
using WuLin.Map;

namespace GameData{
    [Serializable]
    public class CabNpcConfig : BaseDataStorageClass
    {
        [LabelText("速度(xxx像素/刻)")]
        [JsonProperty("Speed")]
        public int Speed;
        [LabelText("事件触发概率")]
        [JsonProperty("BlockRatio")]
        public float BlockRatio;
        [LabelText("马车动画索引")]
        [JsonProperty("AniType")]
        public int AniType;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CabNpcConfigScriptObject>();
        }
    } 

}
