/*
 * One row of a score prize table, pairing a target score with a reward buff uName and the
 * FiefBuffTarget it affects, filled from the JSON keys named in JsonProperty.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class FiefScorePrizeConfig:BaseDataStorageClass
    {

        [LabelText("达到积分")] [JsonProperty("targetScore")]
        public Int32 TargetScore;
        [LabelText("奖励buff（uName）")] [JsonProperty("buff")]
        public String Buff;
        [LabelText("影响对象")] [JsonProperty("buffTarget")]
        public FiefBuffTarget BuffTarget;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<FiefScorePrizeConfigScriptObject>();
        }
    }
}
