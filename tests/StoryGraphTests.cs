/*
 * Exercises the node graphs: StoryGraph keeps its head, open and start nodes unique, gives copies
 * fresh save ids, finds nodes by save id, resets run data and undoes links its connection rules
 * refuse. Condition nodes are evaluated by walking their ports and asking static hook delegates
 * for each node's answer, and flow nodes report through hooks too, so each test assigns the hooks
 * it relies on. ScenarioGraph copies remap node links to the copies, and fight node editor labels
 * are filled from tables served by Tables.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SolriDor.StateMachine;
using UnityEngine;
using XNode;
using Xunit;

namespace ModShare.Tests
{
    public class StoryGraphTests
    {
        /// <summary>
        /// Adds the three system nodes in order; the graph then exposes them as headnode, opennode
        /// and startnode.
        /// </summary>
        static StoryGraph NewStory()
        {
            var story = ScriptableObject.CreateInstance<StoryGraph>();
            story.AddNode<StoryHeadInfoNode>();
            story.AddNode<StoryOpenNode>();
            story.AddNode<StoryStartPlayNode>();
            return story;
        }

        /// <summary>
        /// The graph may undo a link at once, so tests check the outcome with Linked rather than
        /// assume it.
        /// </summary>
        static void Link(Node from, string output, Node to, string input)
        {
            from.GetOutputPort(output).Connect(to.GetInputPort(input));
        }

        static bool Linked(Node from, string output, Node to, string input)
        {
            return from.GetOutputPort(output).IsConnectedTo(to.GetInputPort(input));
        }

        [Fact]
        public void SystemNodesAreOnePerGraph()
        {
            var story = NewStory();
            // The node list holds exactly the three system nodes in order, and the head node takes
            // a fixed display name.
            Assert.Equal(new Node[] { story.headnode, story.opennode, story.startnode }, story.nodes);
            Assert.Equal("事件头", story.headnode.name);

            foreach (var type in new[] { typeof(StoryHeadInfoNode), typeof(StoryOpenNode), typeof(StoryStartPlayNode) })
            {
                // A second node of any system type comes back as an ErrorMessageNode instead.
                // Copying the start node is refused the same way, so the graph keeps one start
                // node.
                var error = Assert.IsType<ErrorMessageNode>(story.AddNode(type));
                Assert.Contains("无法新增", error.ErrorMessage);
            }
            Assert.Contains("无法复制", Assert.IsType<ErrorMessageNode>(story.CopyNode(story.startnode)).ErrorMessage);
            Assert.Single(story.nodes.OfType<StoryStartPlayNode>());

            var result = story.AddNode<ChangeHpNode>();
            result.SaveID = 5;
            result.Num = 7;
            // A copy is a new node in the same graph whose ports point at the copy; it keeps Num
            // but gets SaveID 0, so it does not share the original's id.
            var copy = Assert.IsType<ChangeHpNode>(story.CopyNode(result));
            Assert.NotSame(result, copy);
            Assert.Equal((0, 7, true), (copy.SaveID, copy.Num, copy.IsSaveNode));
            Assert.Same(story, copy.graph);
            Assert.Same(copy, copy.GetPort("InPort").node);
        }

        [Fact]
        public void SaveIdsFindTheirNodes()
        {
            var story = NewStory();
            var hold = story.AddNode<HoldNode>();
            var result = story.AddNode<ChangeHpNode>();
            var limit = story.AddNode<TimeLimitNode>();
            var choice = story.AddNode<ChoiceTextDialogNode>();
            var random = story.AddNode<RandomNode>();
            (hold.SaveID, result.SaveID, limit.SaveID, choice.SaveID) = (1, 2, 3, 4);
            Assert.True(hold.IsSaveNode && choice.IsSaveNode);

            // Hold's id 1 is held by no other node, so it passes.
            Assert.True(story.CheckSaveID(hold));
            // A second HoldNode passes with its unset id; after it takes 4, already held by
            // choice, it fails. A RandomNode, which is not a save node, and null both fail.
            var other = story.AddNode<HoldNode>();
            Assert.True(story.CheckSaveID(other));
            other.SaveID = 4;
            Assert.False(story.CheckSaveID(other));
            Assert.False(story.CheckSaveID(random));
            Assert.False(story.CheckSaveID(null));

            // Only ids matching a result node are returned: 2 finds result while 0 and 9 find
            // nothing; a null list gives null.
            Assert.Equal(new[] { result }, story.GetResultNodeListBySaveID(new List<int> { 0, 2, 9 }));
            Assert.Null(story.GetResultNodeListBySaveID(null));
            // Only hold nodes are returned, so choice, which also has id 4, is left out.
            Assert.Equal(new[] { hold, other }, story.GetHoldNodeListBySaveID(new List<int> { 1, 4 }));
            Assert.Same(limit, story.GetNodeBySaveID(3));
            // Id 3 finds the time limit node both ways; 0 matches no node.
            Assert.Same(limit, story.GetActiveTimeLimitNode(3));
            Assert.Null(story.GetActiveTimeLimitNode(0));
            Assert.Null(story.GetNodeBySaveID(0));

            story.headnode.addTimes();
            story.headnode.addTimes();
            Assert.Equal(2, story.headnode.getTimes());

            hold.addTimes();
            random.ConditionSuccess = choice.ConditionSuccess = true;
            // ClearData zeroes the times counters, clears ConditionSuccess flags, marks the graph
            // initialized and reports true.
            Assert.True(story.ClearData());
            Assert.Equal((0, 0, false, false, true), (hold.getTimes(), story.headnode.getTimes(), random.ConditionSuccess, choice.ConditionSuccess, story._init));

            // Without the open node, or on a graph with no nodes, ClearData reports false.
            story.opennode = null;
            Assert.False(ScriptableObject.CreateInstance<StoryGraph>().ClearData());
            Assert.False(story.ClearData());
        }

        [Fact]
        public void ConnectionRulesUndoForbiddenLinks()
        {
            var story = NewStory();
            var dlc = story.AddNode<HaveDlcCondition>();
            var sight = story.AddNode<NpcSightInCondition>();
            Link(dlc, "state", sight, "stateIn");
            // The link back from sight to dlc is undone, leaving only the first direction.
            Link(sight, "state", dlc, "stateIn");
            Assert.True(Linked(dlc, "state", sight, "stateIn"));
            Assert.False(Linked(sight, "state", dlc, "stateIn"));

            var first = story.AddNode<ChangeHpNode>();
            var second = story.AddNode<ChangeHpNode>();
            var third = story.AddNode<ChangeHpNode>();
            var mark = story.AddNode<WriteStringNode>();
            Link(first, "OutPort", second, "InPort");
            // The link back from second to first is undone, and so is a third ChangeHpNode on
            // first's output, while the WriteStringNode is kept.
            Link(second, "OutPort", first, "InPort");
            Link(first, "OutPort", third, "InPort");
            Link(first, "OutPort", mark, "InPort");
            Assert.True(Linked(first, "OutPort", second, "InPort"));
            Assert.False(Linked(second, "OutPort", first, "InPort"));
            Assert.False(Linked(first, "OutPort", third, "InPort"));
            Assert.True(Linked(first, "OutPort", mark, "InPort"));

            var fork = story.AddNode<HoldNode>();
            var fight = story.AddNode<FightNode>();
            // After FightNode is linked, CustomFightNode is refused while HoldNode and
            // WriteHearsayNode are kept, giving three links.
            Link(fork, "OutPort", fight, "InPort");
            Link(fork, "OutPort", story.AddNode<CustomFightNode>(), "InPort");
            Link(fork, "OutPort", story.AddNode<HoldNode>(), "InPort");
            Link(fork, "OutPort", story.AddNode<WriteHearsayNode>(), "InPort");
            Assert.Equal(3, fork.GetOutputPort("OutPort").ConnectionCount);
            Assert.DoesNotContain(fork.GetOutputPort("OutPort").GetConnections(), p => p.node is CustomFightNode);

            var choices = story.AddNode<HoldNode>();
            // Two choice dialogs hang off one output through choicePort, and both links remain.
            Link(choices, "OutPort", story.AddNode<ChoiceTextDialogNode>(), "choicePort");
            Link(choices, "OutPort", story.AddNode<ChoiceTextDialogNode>(), "choicePort");
            Assert.Equal(2, choices.GetOutputPort("OutPort").ConnectionCount);

            var timed = story.AddNode<HoldNode>();
            // With a TimeLimitNode on the output, a further HoldNode is undone while a
            // WriteStringNode is kept.
            Link(timed, "OutPort", story.AddNode<TimeLimitNode>(), "InPort");
            Link(timed, "OutPort", story.AddNode<HoldNode>(), "InPort");
            Link(timed, "OutPort", story.AddNode<WriteStringNode>(), "InPort");
            Assert.Equal(new[] { typeof(TimeLimitNode), typeof(WriteStringNode) }, timed.GetOutputPort("OutPort").GetConnections().Select(p => p.node.GetType()));
        }

        [Fact]
        public void ConditionChainsAnswerThroughTheirHooks()
        {
            var story = NewStory();
            var dlc = story.AddNode<HaveDlcCondition>();
            var sight = story.AddNode<NpcSightInCondition>();
            var closing = story.AddNode<HaveDlcCondition>();
            // The chain runs dlc, then sight, then the start node's condition port, and the start
            // node's exit conditions lead to closing.
            Link(dlc, "state", sight, "stateIn");
            Link(sight, "state", story.startnode, "conditionPort");
            Link(story.startnode, "exitConditions", closing, "stateIn");
            // Each condition type answers through its own static hooks: dlc passes while not
            // negated, sight always passes, and the extra check compares the first extra argument
            // with a fixed word.
            HaveDlcCondition.CheckAllConnectNodeAction = node => !node.Negate;
            NpcSightInCondition.CheckAllConnectNodeAction = node => true;
            NpcSightInCondition.CheckExtraAction = (node, extra) => (string)extra[0] == "seen";

            var line = new List<ConditionNode>();
            // Walking outputs from dlc checks each condition on the way and records them in order,
            // so the list ends as dlc then sight.
            Assert.True(dlc.CheckAllConnectNode(NodePort.IO.Output, line));
            Assert.Equal(new ConditionNode[] { dlc, sight }, line);
            // The search finds the node of the asked type in the given direction and applies its
            // extra check: "seen" passes and "hidden" fails. From dlc, the output walk reaches
            // sight.
            Assert.True(sight.CheckConditionLineWithType(typeof(NpcSightInCondition), new object[] { "seen" }, NodePort.IO.Input, new List<ConditionNode>()));
            Assert.False(sight.CheckConditionLineWithType(typeof(NpcSightInCondition), new object[] { "hidden" }, NodePort.IO.Input, new List<ConditionNode>()));
            Assert.True(dlc.CheckConditionLineWithType(typeof(NpcSightInCondition), new object[] { "seen" }, NodePort.IO.Output, new List<ConditionNode>()));
            // FindConditionType returns the node of that type along the walk, or null when none is
            // found.
            Assert.Same(sight, dlc.FindConditionType(typeof(NpcSightInCondition), NodePort.IO.Output));
            Assert.Null(sight.FindConditionType(typeof(NpcSwimCondition), NodePort.IO.Input));
            // Closing is not negated, so the exit condition passes.
            Assert.True(story.startnode.CheckCloseCondition());

            // A search that reaches a node outside the condition family finds nothing there.
            Assert.False(sight.CheckConditionLineWithType(typeof(NpcSwimCondition), new object[0], NodePort.IO.Output, new List<ConditionNode>()));
            Assert.Null(sight.FindConditionType(typeof(NpcSwimCondition), NodePort.IO.Output));
            // Linking swim as dlc's input puts it two steps from sight in the input direction,
            // where the search now finds it and applies its extra check.
            var swim = story.AddNode<NpcSwimCondition>();
            Link(swim, "state", dlc, "stateIn");
            NpcSwimCondition.CheckAllConnectNodeAction = node => true;
            NpcSwimCondition.CheckExtraAction = (node, extra) => (string)extra[0] == "swimming";
            Assert.True(sight.CheckConditionLineWithType(typeof(NpcSwimCondition), new object[] { "swimming" }, NodePort.IO.Input, new List<ConditionNode>()));
            Assert.False(sight.CheckConditionLineWithType(typeof(NpcSwimCondition), new object[] { "dry" }, NodePort.IO.Input, new List<ConditionNode>()));

            // With dlc negated its hook fails, the walk fails, and the list is left empty rather
            // than holding the nodes visited before.
            dlc.Negate = true;
            line.Clear();
            Assert.False(sight.CheckAllConnectNode(NodePort.IO.Input, line));
            Assert.Empty(line);
            // A match whose own side passes and whose other side fails leaves no node in the line.
            Assert.False(sight.CheckConditionLineWithType(typeof(NpcSightInCondition), new object[] { "seen" }, NodePort.IO.Output, line));
            Assert.Empty(line);
            // Negating the exit condition makes CheckCloseCondition fail.
            closing.Negate = true;
            Assert.False(story.startnode.CheckCloseCondition());
        }

        [Fact]
        public void FlowReachesTheHooks()
        {
            var story = NewStory();
            var steps = new List<string>();
            // Hooks are static, so each one used here is set before the nodes act.
            // BaseOnActiveAction returns the node, which OnActive passes back, while a null
            // RandomNode hook makes its OnActive return null.
            ContinueNode.BaseContinueAction = (node, port) => steps.Add(node.name + ">" + port);
            HappenBaseNode.BaseOnActiveAction = node => node;
            FightNode.OnActiveAction = node => steps.Add("fight");
            ChangeHpNode.OnResultAction = node => steps.Add("result");
            ResultBaseNode.RecordPrizeAction = node => steps.Add("prize");
            RandomNode.OnActiveAction = null;

            var fight = story.AddNode<FightNode>();
            var result = story.AddNode<ChangeHpNode>();
            var random = story.AddNode<RandomNode>();
            Assert.Same(fight, fight.OnActive());
            fight.Continue("WinPort");
            result.OnResult();
            result.RecordPrize();
            // Passing "elsewhere" still yields OutPort for the result node and onChoicePort for
            // the random node; the expected list holds two OutPort steps after the prize step.
            result.Continue("elsewhere");
            random.Continue("elsewhere");
            Assert.Null(random.OnActive());
            Assert.Equal(new[] { "fight", "发生无缝战斗>WinPort", "result", "prize", "改变当前生命值>OutPort", "改变当前生命值>OutPort", "随机项>onChoicePort" }, steps);

            var custom = story.AddNode<CustomFightNode>();
            var copy = story.CopyNode(custom);
            foreach (var node in new[] { custom, copy })
            {
                // A CustomFightNode carries six dynamic ports, numbered 0 to 2 in two groups of
                // three, and a copy gets the same set bound to itself.
                var ports = node.Ports.Select(p => p.fieldName).Where(n => n.StartsWith("条件")).ToList();
                Assert.Equal(new[] { "条件0胜利", "条件1胜利", "条件2胜利", "条件0失败", "条件1失败", "条件2失败" }, ports);
                Assert.Same(node, node.GetOutputPort("条件2失败").node);
            }
        }

        [Fact]
        public void ScenarioGraphsKeepTheirLinksApart()
        {
            var scenario = ScriptableObject.CreateInstance<ScenarioGraph>();
            var shake = scenario.AddNode<ShakeScreenNode>();
            var sound = scenario.AddNode<SoundNode>();
            sound.position = new Vector2(100, 0);
            shake.ConnectNodes.Add(sound);
            sound.ConnectNodes.Add(shake);

            // The copy's links point at the copied nodes, not the originals, and the original's
            // links are unchanged.
            var copy = scenario.Copy();
            Assert.Same(copy.nodes[1], ((ActiveBaseNode)copy.nodes[0]).ConnectNodes.Single());
            Assert.Same(copy.nodes[0], ((ActiveBaseNode)copy.nodes[1]).ConnectNodes.Single());
            Assert.Same(sound, shake.ConnectNodes.Single());
            // Nodes at one position, and an empty slot in the list, keep each link on its own node.
            var pair = ScriptableObject.CreateInstance<ScenarioGraph>();
            // The null slot keeps its index in the copy, so shake and sound sit at 1 and 2 and the
            // link still joins them.
            pair.nodes.Add(null);
            pair.AddNode<ShakeScreenNode>().ConnectNodes.Add(pair.AddNode<SoundNode>());
            var pairCopy = pair.Copy();
            Assert.Same(pairCopy.nodes[2], ((ActiveBaseNode)pairCopy.nodes[1]).ConnectNodes.Single());

            // CopyNode of a single node starts with no links, and RemoveNode takes the removed
            // node out of the other nodes' link lists.
            var copied = (ActiveBaseNode)scenario.CopyNode(shake);
            Assert.Empty(copied.ConnectNodes);
            scenario.RemoveNode(sound);
            Assert.Empty(shake.ConnectNodes);
            Assert.DoesNotContain(sound, scenario.nodes);

            var played = new List<ActiveBaseNode>();
            // The completion hook marks the node complete and records it, so played shows the
            // order of completion.
            ActiveBaseNode.BaseOnComplatedAction = node => { node.Complated = true; played.Add(node); };
            ShakeScreenNode.OnPlayAction = null;
            shake.nextLinkNode = copied;
            // With no play hook, shake is recorded as completed, but its links stay incomplete
            // until the next link node is skipped.
            shake.OnPlay();
            Assert.False(shake.IsComplatedLinks());
            copied.Skip();
            Assert.True(shake.IsComplatedLinks());
            Assert.Equal(new[] { shake, copied }, played);
        }

        [Fact]
        public void EditorLabelsComeFromTheTables()
        {
            // Both tables are served in the Default group, so their file names carry no group
            // prefix.
            Tables.Serve(("FactionData", @"{""FactionData"":[{""Uid"":3,""UName"":""少林"",""relatedCity"":""洛阳,开封""}]}"),
                ("CharacterPoolData", @"{""CharacterPoolData"":[{""Uid"":9,""UName"":""张三"",""birthCity"":""扬州""},{""Uid"":8,""UName"":""李四""}]}"));
            // The copy made while isEditor is true reads the IDs set above and fills its labels
            // from the tables.
            Application.isEditor = true;
            var story = NewStory();
            var fight = story.AddNode<FightNode>();
            fight.FactionID = 3;
            fight.AggresiveID = 9;
            var copy = story.CopyNode(fight);
            Application.isEditor = false;

            // Reads the private label field by reflection.
            string Label(Node node, string field) => (string)typeof(FightNode).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(node);
            // The faction label brackets the first related city and the faction name;
            // AggresiveName brackets the birth city and the character name.
            Assert.Equal("[洛阳][少林]", Label(copy, "FactionName"));
            Assert.Equal("[扬州][张三]", Label(copy, "AggresiveName"));
            // The original node, whose IDs were set after it was added, holds the fallback text
            // instead.
            Assert.Equal("转义功能未开放", Label(fight, "FactionName"));
            // A copy made with isEditor off, for a character without birthCity, gets the same
            // fallback text.
            fight.AggresiveID = 8;
            Assert.Equal("转义功能未开放", Label(story.CopyNode(fight), "AggresiveName"));

            var changed = new List<WorldMapIconTopNode>();
            WorldMapIconTopNode.OnWorldMapIDChangedAction = changed.Add;
            // The list is cleared after the add, so only the call to the private handler counts;
            // that call reports this node once.
            var icon = story.AddNode<WorldMapIconTopNode>();
            changed.Clear();
            typeof(WorldMapIconTopNode).GetMethod("OnWorldMapNameChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(icon, null);
            Assert.Equal(new[] { icon }, changed);
        }
    }
}
