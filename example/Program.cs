// The game's part: loads the data tables in a folder, applies mod patches and prints the rows,
// then builds a story graph and plays it through the hooks the game sets.
// Usage: Example DATA_FOLDER [PATCH.json ...]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameData;
using Newtonsoft.Json;
using SolriDor.StateMachine;
using UnityEngine;
using XNode;

// With no arguments, tables are read from a folder named data under the current directory.
var dataFolder = args.Length > 0 ? args[0] : "data";

// Table JSON lies at DATA_FOLDER/[group/]Name.json, Name as in the asset path EditorHelper builds.
EditorHelper.loadGameDataFromDisk = (type, group) =>
{
    // Maps a table type back to its file: GameData.XScriptObject in group Default gives
    // DATA_FOLDER/X.json, and in group Npc it gives DATA_FOLDER/Npc/X.json; Replace with null
    // deletes every ScriptObject in the type name.
    var file = Path.Combine(dataFolder, group == "Default" ? "" : group, type.ToString().Replace("GameData.", "").Replace("ScriptObject", null) + ".json");
    if (!File.Exists(file))
        return null;
    var table = (BaseDataClass)ScriptableObject.CreateInstance(type);
    table.ParseJson(File.ReadAllText(file));
    return table;
};

// GetGameData is generic and the table type is known only at run time, so the one-parameter
// overload is found by reflection; First throws if there is none.
var getGameData = typeof(BaseDataClass).GetMethods().First(m => m.Name == nameof(BaseDataClass.GetGameData) && m.GetParameters().Length == 1);
var tables = new List<(string group, BaseDataClass table)>();
// Directory.GetFiles promises no order, so ordinal sorting fixes the load order, and with it the
// print order, on every file system.
foreach (var file in Directory.GetFiles(dataFolder, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
{
    var folder = Path.GetRelativePath(dataFolder, Path.GetDirectoryName(file));
    // A file directly in the folder belongs to group Default; data/Npc/X.json belongs to group
    // Npc, the inverse of the path the loader builds.
    var group = folder == "." ? "Default" : folder;
    // X.json names GameData.XScriptObject; a file with no such type in the table assembly is
    // reported and skipped.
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
    // PopulateObject fills the patch that was already created, so members the JSON omits keep the
    // values they had after creation.
    JsonConvert.PopulateObject(File.ReadAllText(patchFile), patch);
    var patched = BaseDataClass.PatchData(patch);
    Console.WriteLine(patched != null ? $"applied {Path.GetFileName(patchFile)} to {patch.type}" : $"no table for {patchFile}");
}
BaseDataClass.IsApplyingMod = false;

foreach (var (group, table) in tables)
{
    Console.WriteLine($"{table.GetType().Name} [{group}]");
    // Rows are read by reflection from a public instance field named data; a table without that
    // field makes GetField return null and this line throw.
    var rows = (IDictionary)table.GetType().GetField("data").GetValue(table);
    foreach (BaseDataStorageClass row in rows.Values)
        Console.WriteLine($"  {row.Uid} {row.UName}");
}

// A story graph: head, open and start nodes, a condition on the start node, two events and a result.
var story = ScriptableObject.CreateInstance<StoryGraph>();
story.name = "铁匠的委托";
var head = story.AddNode<StoryHeadInfoNode>();
var open = story.AddNode<StoryOpenNode>();
var start = story.AddNode<StoryStartPlayNode>();
var dlc = story.AddNode<HaveDlcCondition>();
var mark = story.AddNode<WriteStringNode>();
mark.Tag = "见过铁匠";
var fight = story.AddNode<FightNode>();
var result = story.AddNode<ChangeHpNode>();
result.Num = -10;
// Ports are found by field name, so a misspelled name makes GetPort return null and the connection
// fails.
head.GetPort("startPort").Connect(open.GetPort("enter"));
open.GetPort("next").Connect(start.GetPort("enter"));
dlc.GetPort("state").Connect(start.GetPort("conditionPort"));
start.GetPort("playPort").Connect(mark.GetPort("InPort"));
mark.GetPort("OutPort").Connect(fight.GetPort("InPort"));
fight.GetPort("WinPort").Connect(result.GetPort("InPort"));
story.ClearData();

HaveDlcCondition.CheckAllConnectNodeAction = condition => { Console.WriteLine($"  condition {condition.name}: true"); return true; };
StoryStartPlayNode.OnActiveAction = node => Console.WriteLine($"  {node.name}");
HappenBaseNode.BaseOnActiveAction = node => { Console.WriteLine($"  event {node.name}"); return node; };
WriteStringNode.OnActiveAction = node => Console.WriteLine($"    tag {node.Tag}");
FightNode.OnActiveAction = node => Console.WriteLine("    the player wins");
ChangeHpNode.OnResultAction = node => Console.WriteLine($"  result {node.name}: {node.Num}");
// Follows every connection of the named output port and plays each connected node in turn, so the
// branches run depth-first.
ContinueNode.BaseContinueAction = (node, port) =>
{
    Console.WriteLine($"    {node.name} -> {port}");
    foreach (var next in node.GetOutputPort(port).GetConnections())
        Play(next.node);
};

Console.WriteLine($"story {story.name}");
// TrueForAll is true for an empty list, so with no condition connected the story plays; a
// connected node that is not a ConditionNode makes the cast throw.
if (start.GetInputPort("conditionPort").GetConnections().TrueForAll(port => ((ConditionNode)port.node).CheckAllConnectNode(NodePort.IO.Input)))
{
    start.OnActive();
    foreach (var next in start.GetOutputPort("playPort").GetConnections())
        Play(next.node);
}

void Play(Node node)
{
    switch (node)
    {
        case ResultBaseNode result:
            result.OnResult();
            result.RecordPrize();
            break;
        case FightNode fight:
            fight.OnActive();
            // The fight always takes the win port; nameof keeps the port name in step with the
            // field.
            fight.Continue(nameof(FightNode.WinPort));
            break;
        case HappenBaseNode happen:
            happen.OnActive();
            break;
    }
}
