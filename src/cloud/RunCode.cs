/*
 * Runs the server-side function named Function through App42Cloud.codeService, passing the "json"
 * input parsed as a JSON object ("{}" when unset), and reports the outcome as OnSuccess with
 * Result or as OnFailed. Sync resets the timer, starts the node and sends the request with this
 * node as the callback. update fails the node once ConnectionTimeout seconds pass, and both
 * callbacks act only while isRunning holds.
 */
using UnityEngine;
using System;
using SimpleJSON;

namespace flowgraph.nodes.cloud
{
	[System.Serializable]
	[FlowgraphNode("RunCode")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("json", AnchorType.String)]
	[FlowgraphOutput("OnSuccess", AnchorType.Event)]
	[FlowgraphOutput("Result", AnchorType.Other)]
	[FlowgraphOutput("OnFailed", AnchorType.Event)]
	public class RunCode : Node, com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		public string Function;
		public float ConnectionTimeout = 5;
		[System.NonSerialized][HideInInspector]
		public float timeElapsed = 0;	//Time elapsed since the beginning of the request

		public RunCode()
		{

		}

		public void Sync()
		{
			timeElapsed = 0;
			
			var json = SimpleJSON.JObject.Parse(getInputString("json", "{}")) as JSONClass;
			
			start();

			App42Cloud.codeService.RunJavaCode(Function, json, this);
		}

		public override void update(float dt)
		{
			base.update (dt);

			if (isRunning) 
			{
				timeElapsed += dt;
				if(timeElapsed >= ConnectionTimeout)
				{
					end();
					SyncVia("OnFailed");
				}
			}
		}

		public override float GetProgress()
		{
			return Mathf.Clamp01(timeElapsed / ConnectionTimeout);
		}

		public void OnSuccess(object response)
		{
			// A null response is ignored, so the timeout later fires OnFailed instead.
			if (isRunning && response!=null)
			{
				setValue("Result", response);
				end();
				SyncVia("OnSuccess");
			}
		}

		public void OnException(Exception exeption)
		{
			if (isRunning)
			{
				end();
				SyncVia("OnFailed");
			}
		}
	}
}
