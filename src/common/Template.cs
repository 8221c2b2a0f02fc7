/*
 * Stores lists of input and output names with their anchor types, and overrides Title to return
 * the title field unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	public class Template : Node 
	{
		[HideInInspector]
		public List<string> tempInputs = new List<string>();		
		[HideInInspector]
		public List<AnchorType> tempInputTypes = new List<AnchorType>();		
		[HideInInspector]
		public List<string> tempOutputs = new List<string>();		
		[HideInInspector]
		public List<AnchorType> tempOutputTypes = new List<AnchorType>();

		public Template()
		{
		}

		override public string Title
		{
			get 
			{
				return title;
			}
		}
	}
}
