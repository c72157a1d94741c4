/*
 * Defines the pet-specific data for a character, read from JSON. It holds the items the pet eats,
 * the skill level needed to interact with it, and the map and position it returns to after leaving
 * the team when there is no record. It also holds whether it can return home and buffs granted by
 * the player's taming level. GetCurrentData returns its owning table.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;

namespace GameData{
    [Serializable]
    public class CharacterPetExtendData : BaseDataStorageClass
    {
        [LabelText("吃的东西")]
        [JsonProperty("favFood")]
        public MultiDataRef<ItemData, ItemDataScriptObject> FavFood;
        [LabelText("交互需要的兽语级别")]
        [JsonProperty("interactiveLevel")]
        public int InteractiveLevel;
        /// <summary>
        /// Per their labels, this map and the LeaveTeamRtnPos coordinates apply only when no record
        /// exists for the pet.
        /// </summary>
        [LabelText("如果没有记录，离队后回到地图")]
        [JsonProperty("leaveTeamRtnMap")]
        public int LeaveTeamRtnMap;
        [LabelText("如果没有记录，离队后回到坐标")]
        [JsonProperty("leaveTeamRtnPos")]
        public KeyWithValues LeaveTeamRtnPos;
        [LabelText("可以返回家园")]
        [JsonProperty("couldBackToFief")]
        public bool CouldBackToFief;
        /// <summary>
        /// Per its label, these buffs are granted automatically according to the player's taming
        /// level.
        /// </summary>
        [LabelText("根据玩家驯兽级别自动获得的buff")]
        [JsonProperty("abilityBuffs")]
        public KeyWithValues[] AbilityBuffs;

        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<CharacterPetExtendDataScriptObject>();
        }
    } 

}
