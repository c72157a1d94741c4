/*
 * One row of a table pairing NPC uNames with a gain ratio, a flat gain and a buff name,
 * deserialized by JsonProperty keys and tied to its container through GetCurrentData.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class FiefScoreNpcHelperConfig:BaseDataStorageClass
    {

        [LabelText("需要npc（角色池uName）")] [JsonProperty("npcs")]
        public String[] Npcs;
        /// <summary>
        /// Labelled as a fraction from 0 to 1, so 0.25 stands for a 25 percent gain.
        /// </summary>
        [LabelText("增益百分比(0-1)")] [JsonProperty("gainRatio")]
        public Single GainRatio;
        [LabelText("增益数值")] [JsonProperty("gainNum")]
        public Int32 GainNum;
        [LabelText("关联buff的UName")] [JsonProperty("tipBuffName")]
        public String TipBuffName;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<FiefScoreNpcHelperConfigScriptObject>();
        }
    }
}
