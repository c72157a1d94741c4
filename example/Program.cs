// The game's part: loads the data tables in a folder, applies mod patches and prints the rows.
// Usage: Example DATA_FOLDER [PATCH.json ...]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameData;
using Newtonsoft.Json;
using UnityEngine;

var dataFolder = args.Length > 0 ? args[0] : "data";

// Table JSON lies at DATA_FOLDER/[group/]Name.json, Name as in the asset path EditorHelper builds.
EditorHelper.loadGameDataFromDisk = (type, group) =>
{
    var file = Path.Combine(dataFolder, group == "Default" ? "" : group, type.ToString().Replace("GameData.", "").Replace("ScriptObject", null) + ".json");
    if (!File.Exists(file))
        return null;
    var table = (BaseDataClass)ScriptableObject.CreateInstance(type);
    table.ParseJson(File.ReadAllText(file));
    return table;
};

var getGameData = typeof(BaseDataClass).GetMethods().First(m => m.Name == nameof(BaseDataClass.GetGameData) && m.GetParameters().Length == 1);
var tables = new List<(string group, BaseDataClass table)>();
foreach (var file in Directory.GetFiles(dataFolder, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
{
    var folder = Path.GetRelativePath(dataFolder, Path.GetDirectoryName(file));
    var group = folder == "." ? "Default" : folder;
    var type = typeof(BaseDataClass).Assembly.GetType("GameData." + Path.GetFileNameWithoutExtension(file) + "ScriptObject");
    if (type == null)
    {
        Console.WriteLine($"skipped {file}: no table of that name");
        continue;
    }
    tables.Add((group, (BaseDataClass)getGameData.MakeGenericMethod(type).Invoke(null, new object[] { group })));
}
foreach (var (_, table) in tables)
    table.OnPostAllDataGenerated();

BaseDataClass.IsApplyingMod = true;
foreach (var patchFile in args.Skip(1))
{
    var patch = ScriptableObject.CreateInstance<BaseDataClassPatch>();
    JsonConvert.PopulateObject(File.ReadAllText(patchFile), patch);
    var patched = BaseDataClass.PatchData(patch);
    Console.WriteLine(patched != null ? $"applied {Path.GetFileName(patchFile)} to {patch.type}" : $"no table for {patchFile}");
}
BaseDataClass.IsApplyingMod = false;

foreach (var (group, table) in tables)
{
    Console.WriteLine($"{table.GetType().Name} [{group}]");
    var rows = (IDictionary)table.GetType().GetField("data").GetValue(table);
    foreach (BaseDataStorageClass row in rows.Values)
        Console.WriteLine($"  {row.Uid} {row.UName}");
}
