/*
 * The host's part: builds Start -> Format -> ConsoleLog -> Delay -> IfElse -> ConsoleLog -> End
 * from the node classes, starts it at "Sync" and pumps update until the graph stops.
 */
using System;
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.console;
using flowgraph.nodes.data;
using flowgraph.nodes.logic;
using flowgraph.nodes.text;

/// <summary>
/// Only OnTrue is linked below, so said and end are reached only when IfElse takes its true branch
/// for A = 2 and B = 3.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Graph graph = new Graph();
		Start start = new Start();
		StringMy who = new StringMy { value = "flowgraph" };
		Format format = new Format { format = "Hello from {0}" };
		ConsoleLog hello = new ConsoleLog();
		Delay delay = new Delay { Time = 1 };
		Number two = new Number { value = 2 };
		Number three = new Number { value = 3 };
		IfElse compare = new IfElse { operation = IfElse.Operation.Lower };
		StringMy verdict = new StringMy { value = "2 is lower than 3" };
		ConsoleLog said = new ConsoleLog();
		End end = new End();
		graph.nodes.AddRange(new Node[] { start, who, format, hello, delay, two, three, compare, verdict, said, end });

		graph.connect(start, "Sync", format, "Sync");
		graph.connect(who, "Value", format, "0");
		graph.connect(format, "Sync", hello, "Sync");
		graph.connect(format, "Value", hello, "text");
		graph.connect(hello, "Sync", delay, "Sync");
		graph.connect(delay, "Sync", compare, "Sync");
		graph.connect(two, "Value", compare, "A");
		graph.connect(three, "Value", compare, "B");
		graph.connect(compare, "OnTrue", said, "Sync");
		graph.connect(verdict, "Value", said, "text");
		graph.connect(said, "Sync", end, "Sync");

		// Links fire synchronously inside this call, so the chain from Start runs through Format
		// and the first ConsoleLog before the loop begins and then waits in Delay, which advances
		// only on update.
		graph.startGraph("Sync");
		float time = 0;
		// End, reached in a graph with no parent node, ends the graph and clears graph.isRunning,
		// which stops this loop.
		while (graph.isRunning)
		{
			graph.update(0.25f);
			time += 0.25f;
			// Delay overrides GetProgress, so this prints a real value; the base Node gives
			// negative infinity.
			Console.WriteLine("t = " + time + "s, delay progress " + delay.GetProgress());
		}
		Console.WriteLine("Graph stopped.");
	}
}
