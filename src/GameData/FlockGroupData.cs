/*
 * One row of flock group settings: a member count range, weighted member choices, an extra scare
 * distance and a position lock, each read from the JSON key in its JsonProperty.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class FlockGroupData:BaseDataStorageClass
    {

        [LabelText("群组成员数量下限")] [JsonProperty("memberCountMin")]
        public Int32 MemberCountMin;
        [LabelText("群组成员数量上限")] [JsonProperty("memberCountMax")]
        public Int32 MemberCountMax;
        /// <summary>
        /// Per the label, each entry gives a member and its chance of being picked.
        /// </summary>
        [LabelText("群组成员组成和概率")] [JsonProperty("members")]
        public KeyWithValues[] Members;
        [LabelText("额外惊吓距离")] [JsonProperty("additionScareRange")]
        public Int32 AdditionScareRange;
        [LabelText("锁定位置")] [JsonProperty("staticPos")]
        public Boolean StaticPos;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<FlockGroupDataScriptObject>();
        }
    }
}
