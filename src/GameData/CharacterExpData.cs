/*
 * Defines one level-progression record whose only field is the experience needed to reach the next
 * level, read from the expToNextLevel key.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;

namespace GameData{
    [Serializable]
    public class CharacterExpData : BaseDataStorageClass
    {
        [LabelText("升到下一级需要的经验")]
        [JsonProperty("expToNextLevel")]
        public int ExpToNextLevel;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CharacterExpDataScriptObject>();
        }
    } 

}
