/*
 * xUnit tests that build small flow graphs by hand and check what running them produces. Each test
 * registers its nodes with Flow.graph, wires output anchors to input anchors by name with connect,
 * and runs the graph with startGraph("Sync"). The result is then read from a Probe's recorded
 * hits, from console output captured by Flow.log, or from a Format node's "Value". The battle test
 * depends on the static BattleController.Instance, so it clears that state before and after
 * running.
 */
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.console;
using flowgraph.nodes.data;
using flowgraph.nodes.data.battle;
using flowgraph.nodes.logic;
using flowgraph.nodes.text;
using UnityEngine;
using Xunit;

public class ValueTests
{
	/// <summary>
	/// Builds the operand node for a test row. When asData is true, any value is wrapped in a Data
	/// node. Otherwise the node type is chosen by the value's runtime type, and anything other than
	/// int, float or bool is cast to string.
	/// </summary>
	static Node value(object v, bool asData)
	{
		if (asData) return new Data { value = v };
		if (v is int) return new Number { value = (int)v };
		if (v is float) return new Float { value = (float)v };
		if (v is bool) return new BoolMy { value = (bool)v };
		return new StringMy { value = (string)v };
	}

	/// <summary>
	/// Each row gives two operands, an operation, whether to wrap the operands as Data, and the one
	/// anchor expected to fire. For example, 2 and 3 with Lower expect OnTrue, while "a" and "b"
	/// with Lower expect Else.
	/// </summary>
	[Theory]
	[InlineData(2, 3, IfElse.Operation.Lower, false, "OnTrue")]
	[InlineData(2, 3, IfElse.Operation.Not, false, "OnTrue")]
	[InlineData(2.5f, 2.5f, IfElse.Operation.GreaterOrEqual, false, "OnTrue")]
	[InlineData("a", "a", IfElse.Operation.Equal, false, "OnTrue")]
	[InlineData("a", "b", IfElse.Operation.Lower, false, "Else")]
	[InlineData(true, false, IfElse.Operation.Not, false, "OnTrue")]
	[InlineData(3, 3, IfElse.Operation.Equal, true, "OnTrue")]
	public void IfElseComparesByTheLinkedAnchorType(object a, object b, IfElse.Operation op, bool asData, string fired)
	{
		Start start = new Start();
		Node nodeA = value(a, asData), nodeB = value(b, asData);
		IfElse compare = new IfElse { operation = op };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, nodeA, nodeB, compare, probe);
		graph.connect(start, "Sync", compare, "Sync");
		graph.connect(nodeA, "Value", compare, "A");
		graph.connect(nodeB, "Value", compare, "B");
		// Both branches lead to the probe, so the assertion checks that exactly the named branch
		// fired, and only once.
		graph.connect(compare, "OnTrue", probe, "OnTrue");
		graph.connect(compare, "Else", probe, "Else");

		graph.startGraph("Sync");
		Assert.Equal(new[] { fired }, probe.hits);
	}

	[Fact]
	public void FormatFillsPlaceholdersAndConsoleLogWritesIt()
	{
		Start start = new Start();
		Number number = new Number { value = 7 };
		ToString text = new ToString();
		StringMy who = new StringMy { value = "World" };
		// {5} has no input connected, and the expected text shows it formats as empty. The
		// trailing "\n" is part of the captured log output.
		Format format = new Format { format = "Hello {0} {1}{5}" };
		ConsoleLog log = new ConsoleLog();
		Graph graph = Flow.graph(start, number, text, who, format, log);
		graph.connect(start, "Sync", text, "Sync");
		graph.connect(number, "Value", text, "data");
		// Format is synced after ToString, so "result" already holds "7" when placeholder {1} is
		// read.
		graph.connect(text, "Sync", format, "Sync");
		graph.connect(who, "Value", format, "0");
		graph.connect(text, "result", format, "1");
		graph.connect(format, "Sync", log, "Sync");
		graph.connect(format, "Value", log, "text");

		Assert.Equal("Hello World 7\n", Flow.log(() => graph.startGraph("Sync")));
	}

	[Fact]
	public void DataNodesGiveTheirValues()
	{
		Start start = new Start();
		Vector3My vector = new Vector3My { value = new Vector3(1, 2, 3) };
		BoolMy flag = new BoolMy { value = true };
		Float half = new Float { value = 0.5f };
		Format format = new Format { format = "{0} {1} {2} {3} {4} {5}" };
		Graph graph = Flow.graph(start, vector, flag, half, format);
		graph.connect(start, "Sync", format, "Sync");
		graph.connect(vector, "X", format, "0");
		graph.connect(vector, "Y", format, "1");
		graph.connect(vector, "Z", format, "2");
		graph.connect(flag, "Value", format, "3");
		graph.connect(half, "Value", format, "4");

		graph.startGraph("Sync");
		// The unconnected {5} leaves a trailing space, and the bool input formats as "True".
		Assert.Equal("1 2 3 True 0.5 ", format.getValue("Value"));
	}

	[Fact]
	public void BattleNamesComeFromTheBattleController()
	{
		Start start = new Start();
		PlayerName player = new PlayerName();
		EnemyName enemy = new EnemyName();
		Format format = new Format { format = "{0} vs {1}" };
		Graph graph = Flow.graph(start, player, enemy, format);
		graph.connect(start, "Sync", format, "Sync");
		graph.connect(player, "Value", format, "0");
		graph.connect(enemy, "Value", format, "1");

		// With no controller, both names come through empty, which leaves " vs ".
		BattleController.Instance = null;
		graph.startGraph("Sync");
		Assert.Equal(" vs ", format.getValue("Value"));
		// Only a controller is constructed here, so the names that follow show that its
		// constructor makes it the current Instance.
		new BattleController().battle = new Battle { PlayerName = "Hero", EnemyName = "Orc" };
		graph.startGraph("Sync");
		Assert.Equal("Hero vs Orc", format.getValue("Value"));
		// The static instance is reset so that this controller does not carry over into other
		// tests.
		BattleController.Instance = null;
	}
}
