/*
 * Tests the common nodes by wiring them to a Probe, starting the graph and stepping update by hand
 * with chosen time steps. Results are read from the probe's hits, in the order they arrived, or
 * from a node's outputs through getValue. The Queue test calls SyncFrom directly to fire inputs
 * without a link.
 */
using System.Collections.Generic;
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.console;
using flowgraph.nodes.data;
using Xunit;

public class CommonTests
{
	[Fact]
	public void GraphStartsAtTheNamedStartUpdatesAndStops()
	{
		// Only the Start whose SyncName is "Other" fires, so main and the probe's "main" input
		// stay silent.
		Start main = new Start(), other = new Start { SyncName = "Other" };
		Delay delay = new Delay { Time = 1 };
		Probe probe = new Probe();
		Graph graph = Flow.graph(main, other, delay, probe);
		graph.connect(main, "Sync", probe, "main");
		graph.connect(other, "Sync", delay, "Sync");
		graph.connect(delay, "Sync", probe, "delay");

		graph.startGraph("Other");
		graph.update(0.5f);
		Assert.Equal(0.5f, delay.GetProgress());
		// After Stop the graph's isRunning is false, so the next update reaches no node, and the
		// delay that was running has been force-ended without firing.
		graph.Stop();
		graph.update(1);
		Assert.Empty(probe.hits);
		Assert.False(delay.isRunning);
	}

	[Fact]
	public void DelayFiresOnTheThirdUpdate()
	{
		Start start = new Start();
		Delay delay = new Delay { Time = 1 };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, delay, probe);
		graph.connect(start, "Sync", delay, "Sync");
		graph.connect(delay, "Sync", probe, "done");

		graph.startGraph("Sync");
		// 0.4 + 0.4 = 0.8 is still short of Time 1; the third step brings the total to 1.2 and the
		// delay fires.
		graph.update(0.4f);
		graph.update(0.4f);
		Assert.Empty(probe.hits);
		graph.update(0.4f);
		Assert.Equal(new[] { "done" }, probe.hits);
	}

	[Fact]
	public void SequenceFiresItsFourOutputsThenEnds()
	{
		Start start = new Start();
		Sequence sequence = new Sequence();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, sequence, probe);
		graph.connect(start, "Sync", sequence, "Sync");
		for (int i = 1; i <= 4; i++)
		{
			graph.connect(sequence, "Sync" + i, probe, "" + i);
		}

		graph.startGraph("Sync");
		// Five updates of 0.1 s are enough for Sync1 to Sync4 to fire in order and for the
		// sequence to end.
		for (int i = 0; i < 5; i++)
		{
			graph.update(0.1f);
		}
		Assert.Equal(new[] { "1", "2", "3", "4" }, probe.hits);
		Assert.False(sequence.isRunning);
	}

	[Fact]
	public void SignalPulsesEveryTimeOrWithinTheRandomGap()
	{
		Start start = new Start();
		Signal stable = new Signal { Time = 1 }, random = new Signal { Time = 1, Offset = 1, stableSignal = false };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, stable, random, probe);
		graph.connect(start, "Sync", stable, "Sync");
		graph.connect(start, "Sync", random, "Sync");
		graph.connect(stable, "Sync", probe, "pulse");

		graph.startGraph("Sync");
		for (int i = 0; i < 4; i++)
		{
			graph.update(0.5f);
		}
		// The stable signal gets 2 s from four updates of 0.5 s, so with Time 1 it pulses twice,
		// and its progress is 0 right after the second pulse; the random one, with Offset 1, must
		// have a timeTotal between 1 and 2.
		Assert.Equal(2, probe.hits.Count);
		Assert.InRange(random.timeTotal, 1f, 2f);
		Assert.Equal(0f, stable.GetProgress());
	}

	[Fact]
	public void ForeachGivesOneItemPerUpdateAndFinishesWithTheLast()
	{
		Start start = new Start();
		Data data = new Data { value = new[] { "a", "b", "c" } };
		Foreach loop = new Foreach();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, data, loop, probe);
		graph.connect(start, "Sync", loop, "Sync");
		graph.connect(data, "Value", loop, "Array");
		graph.connect(loop, "OnStep", probe, "step");
		graph.connect(loop, "OnFinished", probe, "finished");

		graph.startGraph("Sync");
		List<object> items = new List<object>();
		// Each update gives one item and one OnStep; the third also fires OnFinished, so four hits
		// follow three updates.
		for (int i = 0; i < 3; i++)
		{
			graph.update(0.1f);
			items.Add(loop.getValue("Item"));
		}
		Assert.Equal(new object[] { "a", "b", "c" }, items);
		Assert.Equal(new[] { "step", "step", "step", "finished" }, probe.hits);
	}

	/// <summary>
	/// A null value and a number that is not an array both finish inside startGraph, with no update
	/// and no OnStep.
	/// </summary>
	[Theory]
	[InlineData(null)]
	[InlineData(5)]
	public void ForeachOfNoArrayFinishesAtOnce(object value)
	{
		Start start = new Start();
		Data data = new Data { value = value };
		Foreach loop = new Foreach();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, data, loop, probe);
		graph.connect(start, "Sync", loop, "Sync");
		graph.connect(data, "Value", loop, "Array");
		graph.connect(loop, "OnFinished", probe, "finished");

		graph.startGraph("Sync");
		Assert.Equal(new[] { "finished" }, probe.hits);
		Assert.False(loop.isRunning);
	}

	[Fact]
	public void WhileStepsOnEachIncrement()
	{
		Start start = new Start();
		Data data = new Data { value = new object[] { "a", null, "b" } };
		While loop = new While();
		Signal next = new Signal { Time = 1 };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, data, loop, next, probe);
		graph.connect(start, "Sync", loop, "Sync");
		graph.connect(start, "Sync", next, "Sync");
		graph.connect(data, "Value", loop, "Array");
		graph.connect(next, "Sync", loop, "Increment");
		graph.connect(loop, "OnStep", probe, "step");
		graph.connect(loop, "OnFinished", probe, "finished");

		// The null item is left out, so Length is 2 and "a" is given at once inside startGraph;
		// the signal's pulse after 1 s fires Increment, giving "b" at Index 1 and, as it is the
		// last item, OnFinished.
		graph.startGraph("Sync");
		Assert.Equal(2, loop.getValue("Length"));
		Assert.Equal("a", loop.getValue("Item"));
		graph.update(1);
		Assert.Equal("b", loop.getValue("Item"));
		Assert.Equal(1, loop.getValue("Index"));
		Assert.Equal(new[] { "step", "step", "finished" }, probe.hits);

		// A second startGraph restarts the loop on a List instead of an array.
		data.value = new List<object> { "c" };
		graph.startGraph("Sync");
		Assert.Equal(1, loop.getValue("Length"));
		Assert.Equal("c", loop.getValue("Item"));
	}

	[Fact]
	public void QueueReleasesOneWaitingCallPerIncrement()
	{
		Start start = new Start();
		Number item = new Number { value = 7 };
		Queue queue = new Queue();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, item, queue, probe);
		graph.connect(start, "Sync", queue, "Sync");
		graph.connect(item, "Value", queue, "Item");
		graph.connect(queue, "Sync", probe, "released");

		// The Sync from startGraph passes straight through; the two direct calls that follow are
		// held in the queue.
		graph.startGraph("Sync");
		queue.SyncFrom("Sync");
		queue.SyncFrom("Sync");
		Assert.Single(probe.hits);
		// Each Increment releases one waiting call, raising the hits from 1 to 3, and Item still
		// gives the linked 7.
		queue.SyncFrom("Increment");
		queue.SyncFrom("Increment");
		Assert.Equal(3, probe.hits.Count);
		Assert.Equal(7, queue.getValue("Item"));
		// An Increment with nothing left waiting ends the queue.
		queue.SyncFrom("Increment");
		Assert.False(queue.isRunning);
	}

	[Fact]
	public void ExecuteRunsTheChildAndLeavesByTheEndsName()
	{
		Start childStart = new Start { SyncName = "Enter" };
		End childEnd = new End { SyncName = "Done" };
		Graph child = Flow.graph(childStart, childEnd);
		child.name = "child";
		child.connect(childStart, "Sync", childEnd, "Sync");
		Start start = new Start();
		Execute execute = new Execute { childGraph = child };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, execute, probe);
		// Execute is entered by "Enter", which matches the child's Start of that SyncName; the
		// child's End named "Done" leaves by Execute's output "Done", so the "sync" input is never
		// hit.
		graph.connect(start, "Sync", execute, "Enter");
		graph.connect(execute, "Done", probe, "done");
		graph.connect(execute, "Sync", probe, "sync");

		string log = Flow.log(() => graph.startGraph("Sync"));
		Assert.Contains("Executing child graph child parent = Graph", log);
		Assert.Equal(new[] { "done" }, probe.hits);
		Assert.False(child.isRunning);
		Assert.False(execute.isRunning);
	}

	[Fact]
	public void EndWithoutSyncNodeStopsTheChildAndFiresNothing()
	{
		Start childStart = new Start();
		Signal childSignal = new Signal();
		// With SyncNode false, End stops the child graph and its running Signal, fires no output
		// on Execute, and Execute ends.
		End childEnd = new End { SyncNode = false };
		Graph child = Flow.graph(childStart, childSignal, childEnd);
		child.connect(childStart, "Sync", childSignal, "Sync");
		child.connect(childStart, "Sync", childEnd, "Sync");
		Start start = new Start();
		Execute execute = new Execute { childGraph = child };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, execute, probe);
		graph.connect(start, "Sync", execute, "Sync");
		graph.connect(execute, "Sync", probe, "sync");

		graph.startGraph("Sync");
		Assert.Empty(probe.hits);
		Assert.False(childSignal.isRunning);
		Assert.False(execute.isRunning);
	}

	[Fact]
	public void EndWithoutParentEndsEveryNode()
	{
		Start start = new Start();
		Signal signal = new Signal();
		End end = new End();
		Graph graph = Flow.graph(start, signal, end);
		graph.connect(start, "Sync", signal, "Sync");
		graph.connect(start, "Sync", end, "Sync");

		// End in a graph with no parent node stops the whole graph, ending the signal that the
		// earlier link started.
		graph.startGraph("Sync");
		Assert.False(signal.isRunning);
		Assert.False(graph.isRunning);
	}

	[Fact]
	public void StopEndsItsNodeAndRestartStartsAgainAtSyncName()
	{
		Start start = new Start(), again = new Start { SyncName = "Again" };
		Signal signal = new Signal { Time = 1 };
		Delay delay = new Delay { Time = 1 };
		// Stop ends the node in nodeToGo, here the signal started just before it by the earlier
		// link from start, then passes its Sync on to the delay.
		Stop stop = new Stop { nodeToGo = signal };
		Restart restart = new Restart { SyncName = "Again" };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, again, signal, delay, stop, restart, probe);
		graph.connect(start, "Sync", signal, "Sync");
		graph.connect(start, "Sync", stop, "Sync");
		graph.connect(stop, "Sync", delay, "Sync");
		graph.connect(delay, "Sync", restart, "Sync");
		graph.connect(again, "Sync", probe, "again");

		graph.startGraph("Sync");
		Assert.False(signal.isRunning);
		// After 1 s the delay fires Restart, which starts the graph again at the Start named
		// "Again", and the graph stays running.
		graph.update(1);
		Assert.Equal(new[] { "again" }, probe.hits);
		Assert.True(graph.isRunning);
	}
}
