/*
 * Defines one buff record as read from JSON. It carries display and stacking flags, presentation
 * keys, a lifetime with its tick type, and attribute effects for the start, the duration and the
 * end. It also holds tag lists that gate activation and clearing, plus a linked teammate buff.
 * Each field's JSON key is pinned by JsonProperty and its inspector label by LabelText.
 * GetCurrentData ties a record back to the BuffDataScriptObject table that indexes it.
 */
using Newtonsoft.Json;
using UnityEngine;
using GamePlugins.InspectorEnhance;
using GamePlugins.DataEnhance;
using System;
using SolriDor;

namespace GameData{
    [Serializable]
    public class BuffData : BaseDataStorageClass
    {
        [LabelText("是否在面板和信息中显示")]
        [JsonProperty("isVisible")]
        public bool IsVisible;
        [LabelText("是否在信息中显示")]
        [JsonProperty("hasTeamMemberLog")]
        public bool HasTeamMemberLog;
        [LabelText("是否是增益Buff")]
        [JsonProperty("isPositive")]
        public bool IsPositive;
        /// <summary>
        /// Per its label, this marks whether several copies of the buff may exist at once.
        /// </summary>
        [LabelText("可存在复数个")]
        [JsonProperty("couldDuplicate")]
        public bool CouldDuplicate;
        [LabelText("本地化key")]
        [JsonProperty("locKey")]
        public string LocKey;
        [LabelText("图标")]
        [JsonProperty("icon")]
        public string Icon;
        [LabelText("特效")]
        [JsonProperty("visualEffect")]
        public string VisualEffect;
        [LabelText("稀有度")]
        [JsonProperty("rarity")]
        public int Rarity;
        [LabelText("生命周期衰减方式")]
        [JsonProperty("tickType")]
        public SolriDor.BuffTickType TickType;
        /// <summary>
        /// LifeTime is read together with TickType, which the label describes as the way the
        /// lifetime decays.
        /// </summary>
        [LabelText("生命周期时间")]
        [JsonProperty("lifeTime")]
        public int LifeTime;
        /// <summary>
        /// JSON keys are matched exactly as written, including continousEffect and battleAruas, so
        /// a C# field can be renamed freely but changing a key string stops existing data from
        /// loading into it.
        /// </summary>
        [LabelText("生命周期生效状态")]
        [JsonProperty("continousEffect")]
        public KeyWithValues[] ContinousEffect;
        [LabelText("生效时对角色属性影响")]
        [JsonProperty("instantEffect")]
        public KeyWithValues[] InstantEffect;
        [LabelText("结束时对角色属性影响（慎用）")]
        [JsonProperty("endRemoveEffect")]
        public KeyWithValues[] EndRemoveEffect;
        [LabelText("生命周期动态效果")]
        [JsonProperty("dynamicModifier")]
        public string[] DynamicModifier;
        [LabelText("生命周期战斗光环效果")]
        [JsonProperty("battleAruas")]
        public string[] BattleAruas;
        [LabelText("自身标签")]
        [JsonProperty("tags")]
        public string[] Tags;
        /// <summary>
        /// Per their labels, the next four lists hold tags required for activation, tags that
        /// forbid activation, tags to clear, and tags cleared before activation.
        /// </summary>
        [LabelText("激活需求标签")]
        [JsonProperty("tagsForActive")]
        public string[] TagsForActive;
        [LabelText("禁止激活标签")]
        [JsonProperty("tagsNotActive")]
        public string[] TagsNotActive;
        [LabelText("清除标签")]
        [JsonProperty("clearTags")]
        public string[] ClearTags;
        [LabelText("激活前清除标签")]
        [JsonProperty("tagKillOnActive")]
        public string[] TagKillOnActive;
        /// <summary>
        /// Per its label, the teammate buff's lifetime is bound to this buff, and its instant
        /// effects on apply and on end do not take effect.
        /// </summary>
        [LabelText("关联队友效果（生效和结束的立即效果不生效，生命周期与本效果绑定）")]
        [JsonProperty("teammateBuff")]
        public MultiDataRef<BuffData, BuffDataScriptObject> TeammateBuff;
        [LabelText("Buff种类")]
        [JsonProperty("displayType")]
        public string DisplayType;

        /// <summary>
        /// Returns the owning buff table from the base class's GetGameData, typed as BaseDataClass.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<BuffDataScriptObject>();
        }
    } 

}
