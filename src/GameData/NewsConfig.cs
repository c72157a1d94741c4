/*
 * Defines NewsConfig, a data row with a section number and a content string. It is read from JSON
 * like the other table rows.
 */
using GamePlugins;
using Newtonsoft.Json;
using UnityEngine;

using GamePlugins.Addressable;
using GamePlugins.CsvLocaExt;
using static GameData.BaseDataClass;
using GamePlugins.InspectorEnhance;

namespace GameData
{
    public class NewsConfig : BaseDataStorageClass
    {
        [LabelText("栏目")]
        [JsonProperty("Section")]
        public int Section;
        [LabelText("内容")]
        [JsonProperty("Content")]
        public string Content;


        /// <inheritdoc />
        public override BaseDataClass GetCurrentData()
        {
            // Resolves the row's owning table as the NewsConfigScriptObject returned by
            // GetGameData.
            return GetGameData<NewsConfigScriptObject>();
        }

    }
}
