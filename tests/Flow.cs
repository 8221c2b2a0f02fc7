/*
 * Test helpers: a Probe node that records each input a link reaches, a graph builder and a log
 * capture. The stand-ins keep static state, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using flowgraph;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Probe : Node
{
	public List<string> hits = new List<string>();

	public override void SyncFrom(string inputName)
	{
		lock (hits)
		{
			hits.Add(inputName);
		}
	}
}

public static class Flow
{
	public static Graph graph(params Node[] nodes)
	{
		Graph graph = new Graph { name = "test" };
		graph.nodes.AddRange(nodes);
		return graph;
	}

	public static string log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}
}
