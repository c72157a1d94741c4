/*
 * Resets the static table caches, DLC mode and mod flag, then installs a loader hook that builds a
 * table from the JSON served under its file name, or returns null. Loads records every request and
 * Loaded each table created, for tests to check what was read.
 */
using System.Collections.Generic;
using System.Linq;
using GameData;
using UnityEngine;
using Xunit;

// The tables and caches are static, as in the game, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModShare.Tests
{
    /// <summary>
    /// Serves table JSON through the loader hook, as the example serves files: "[group/]Name".
    /// </summary>
    static class Tables
    {
        public static readonly List<string> Loads = new List<string>();
        public static readonly List<BaseDataClass> Loaded = new List<BaseDataClass>();

        public static void Serve(params (string file, string json)[] files)
        {
            BaseDataClass.ClearDataDictCache();
            BaseDataClass.SetDlcMode("Default");
            BaseDataClass.IsApplyingMod = false;
            Loads.Clear();
            Loaded.Clear();
            // Duplicate file names would make ToDictionary throw.
            var map = files.ToDictionary(f => f.file, f => f.json);
            EditorHelper.loadGameDataFromDisk = (type, group) =>
            {
                // For example, ItemDataScriptObject in group "F" becomes "F/ItemData", and in
                // "Default" just "ItemData".
                var file = (group == "Default" ? "" : group + "/") + type.Name.Replace("ScriptObject", "");
                Loads.Add(file);
                if (!map.TryGetValue(file, out var json))
                    return null;
                var table = (BaseDataClass)ScriptableObject.CreateInstance(type);
                table.ParseJson(json);
                Loaded.Add(table);
                return table;
            };
        }

        public const string Items = @"{""ItemData"":[
            {""Uid"":1,""UName"":""金创药"",""price"":20,""equipBonus"":[""攻击|10|2.5""],""usageRestrict"":[""体质≥10""],""consumeEffect"":""回血,中毒"",""favTags"":[""药""]},
            {""Uid"":2,""UName"":""铁剑"",""price"":100}]}";

        public const string Buffs = @"{""BuffData"":[{""Uid"":101,""UName"":""回血""},{""Uid"":102,""UName"":""中毒""}]}";
    }
}
