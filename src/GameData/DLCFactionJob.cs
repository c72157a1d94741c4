/*
 * Defines a faction job record with a decimal WageFactor and an integer LevelCap, both read from
 * JSON.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCFactionJob : BaseDataStorageClass
    {
        [LabelText("工资系数")]
		[JsonProperty("wageFactor")]
		public decimal WageFactor;

		[LabelText("等级限制")]
		[JsonProperty("levelCap")]
		public int LevelCap;


        
        /// <summary>
        /// Points through GetGameData to DLCFactionJobScriptObject, the table holding this record
        /// type.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCFactionJobScriptObject>();
        }
    }
}
