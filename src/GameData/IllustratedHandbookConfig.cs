/*
 * One handbook entry grouping ids or names under a top-level division and a section name, read
 * from the capitalized JSON keys given in JsonProperty.
 */
using System;
using SolriDor;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    public class IllustratedHandbookConfig:BaseDataStorageClass
    {

        /// <summary>
        /// Per the label, 1 is characters, 2 items, 3 scenes and 4 endings.
        /// </summary>
        [LabelText("一级分类（1角色，2物品，3场景，4结局）")] [JsonProperty("Division")]
        public Int32 Division;
        [LabelText("二级分类名字")] [JsonProperty("SectionName")]
        public String SectionName;
        [LabelText("ID或名称数组")] [JsonProperty("Ids")]
        public String[] Ids;
       override public BaseDataClass GetCurrentData()
        {
        return BaseDataClass.GetGameData<IllustratedHandbookConfigScriptObject>();
        }
    }
}
