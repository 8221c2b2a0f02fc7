/*
 * Tests the cloud nodes against a local HTTP listener: serve points APP42_URL at a free loopback
 * port and answers one POST, and runCode wires a Start and a JSON string into RunCode, whose
 * OnSuccess and OnFailed outputs reach a Probe. RunJavaCode answers on a background task, so the
 * tests wait on the probe's hits instead of pumping update. The last test drives WaitForInternet
 * by switching the static Application.internetReachability between updates.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using flowgraph;
using flowgraph.nodes.cloud;
using flowgraph.nodes.common;
using flowgraph.nodes.data;
using UnityEngine;
using Xunit;

public class CloudTests
{
	// A listener on this machine that answers each POST after waitMs with the given status and
	// "<path> <body>"; APP42_URL points at it.
	static HttpListener serve(int status, int waitMs)
	{
		// Binding port 0 lets the system choose a free port, which is released again so that
		// HttpListener can take it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Environment.SetEnvironmentVariable("APP42_URL", "http://127.0.0.1:" + port);
		Task.Run(() =>
		{
			// GetContext is called once, so each listener answers a single request.
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			Thread.Sleep(waitMs);
			byte[] answer = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath + " " + body);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		});
		return listener;
	}

	static (Graph, RunCode, Probe) runCode()
	{
		Start start = new Start();
		StringMy json = new StringMy { value = "{ \"level\": 3 }" };
		RunCode run = new RunCode { Function = "score" };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, json, run, probe);
		graph.connect(start, "Sync", run, "Sync");
		graph.connect(json, "Value", run, "json");
		graph.connect(run, "OnSuccess", probe, "success");
		graph.connect(run, "OnFailed", probe, "failed");
		return (graph, run, probe);
	}

	[Fact]
	public void RunCodePostsTheJsonAndGivesTheResult()
	{
		using (serve(200, 0))
		{
			var (graph, run, probe) = runCode();
			graph.startGraph("Sync");
			Assert.True(SpinWait.SpinUntil(() => probe.hits.Count > 0, 5000));
			Assert.Equal(new[] { "success" }, probe.hits);
			// The listener echoes path and body: Function "score" gives /score, and
			// JSONNode.ToString writes compact JSON, so { "level": 3 } comes back as {"level":3}.
			Assert.Equal("/score {\"level\":3}", run.getValue("Result"));
		}
	}

	[Fact]
	public void RunCodeFailsOnAnErrorStatusOrNoServer()
	{
		using (serve(500, 0))
		{
			var (graph, run, probe) = runCode();
			graph.startGraph("Sync");
			Assert.True(SpinWait.SpinUntil(() => probe.hits.Count > 0, 5000));
			Assert.Equal(new[] { "failed" }, probe.hits);
		}
		// The listener is disposed, but APP42_URL still names its port, so this POST cannot
		// connect and must also end in OnFailed.
		var (graph2, run2, probe2) = runCode();
		graph2.startGraph("Sync");
		Assert.True(SpinWait.SpinUntil(() => probe2.hits.Count > 0, 5000));
		Assert.Equal(new[] { "failed" }, probe2.hits);
	}

	[Fact]
	public void RunCodeTimesOutAndIgnoresALateAnswer()
	{
		using (serve(200, 300))
		{
			var (graph, run, probe) = runCode();
			graph.startGraph("Sync");
			// The answer is held back 300 ms, so the test expects one update of 5 s to put RunCode
			// past its wait and fail it; the sleep then lets the late answer arrive, and it must
			// add no second hit.
			graph.update(5);
			Thread.Sleep(600);
			Assert.Equal(new[] { "failed" }, probe.hits);
		}
	}

	[Fact]
	public void WaitForInternetWaitsUntilReachable()
	{
		Start start = new Start();
		WaitForInternet wait = new WaitForInternet();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, wait, probe);
		graph.connect(start, "Sync", wait, "Sync");
		graph.connect(wait, "OnHaveInternet", probe, "online");

		Application.internetReachability = NetworkReachability.NotReachable;
		graph.startGraph("Sync");
		graph.update(1);
		Assert.Empty(probe.hits);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		graph.update(1);
		Assert.Equal(new[] { "online" }, probe.hits);
	}
}
