/*
 * Defines a relation record between two factions, given as the FactionA and FactionB strings, with
 * an integer Relation value.
 */
using UnityEngine;
using Newtonsoft.Json;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json.Linq;

namespace GameData
{
    public class DLCFactionRelation : BaseDataStorageClass
    {
        [LabelText("门派A")]
		[JsonProperty("FactionA")]
		public string FactionA;

		[LabelText("门派B")]
		[JsonProperty("FactionB")]
		public string FactionB;

		[LabelText("关系值")]
		[JsonProperty("Relation")]
		public int Relation;


        
        /// <summary>
        /// Links the record through GetGameData to DLCFactionRelationScriptObject, the table that
        /// holds it.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<DLCFactionRelationScriptObject>();
        }
    }
}
