/*
 * Compares inputs A and B with operation and fires OnTrue or Else. Sync picks the comparison by
 * the anchor type of input A alone, and B is cast to match.
 */
using System;
using UnityEngine;

namespace flowgraph.nodes.logic
{
	[System.Serializable]
	[FlowgraphNode("IfElse")]
	[FlowgraphInput("A", AnchorType.Other)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("B", AnchorType.Other)]
	[FlowgraphOutput("Else", AnchorType.Event)]
	[FlowgraphOutput("OnTrue", AnchorType.Event)]
	public class IfElse : Node
	{
		public enum Operation
		{
			Lower,
			LowerOrEqual,
			Equal,
			GreaterOrEqual,
			Greater,
			Not
		}
		public Operation operation = Operation.Equal;

		public IfElse()
		{
		}

		/// <summary>
		/// Each getResult overload switches on the operation field. The int and float overloads
		/// handle all six operations, with Not meaning "not equal".
		/// </summary>
		public bool getResult(int a, int b, Operation op)
		{
			bool res = false;

			switch(operation)
			{
			case Operation.Lower:
				res = a < b;
				break;
			case Operation.LowerOrEqual:
				res = a <= b;
				break;
			case Operation.Equal:
				res = a == b;
				break;
			case Operation.GreaterOrEqual:
				res = a >= b;
				break;
			case Operation.Greater:
				res = a > b;
				break;
			case Operation.Not:
				res = a != b;
				break;
			}

			return res;
		}

		public bool getResult(float a, float b, Operation op)
		{
			bool res = false;
			
			switch(operation)
			{
			case Operation.Lower:
				res = a < b;
				break;
			case Operation.LowerOrEqual:
				res = a <= b;
				break;
			case Operation.Equal:
				res = a == b;
				break;
			case Operation.GreaterOrEqual:
				res = a >= b;
				break;
			case Operation.Greater:
				res = a > b;
				break;
			case Operation.Not:
				res = a != b;
				break;
			}
			
			return res;
		}

		/// <summary>
		/// Only Equal and Not are handled for strings, objects and bools, so any ordering operation
		/// leaves false and takes Else.
		/// </summary>
		public bool getResult(string a, string b, Operation op)
		{
			bool res = false;
			
			switch(operation)
			{
			case Operation.Equal:
				// String == compares contents, so two distinct strings with the same text count as
				// Equal.
				res = a == b;
				break;
			case Operation.Not:
				res = a != b;
				break;
			}
			
			return res;
		}

		public bool getResult(object a, object b, Operation op)
		{
			bool res = false;
			
			switch(operation)
			{
			case Operation.Equal:
				// Equals compares by value, so two separately boxed 3s count as Equal.
				res = Equals(a, b);
				break;
			case Operation.Not:
				res = !Equals(a, b);
				break;
			}
			
			return res;
		}

		public bool getResult(bool a, bool b, Operation op)
		{
			bool res = false;
			
			switch(operation)
			{
			case Operation.Equal:
				res = a == b;
				break;
			case Operation.Not:
				res = a != b;
				break;
			}
			
			return res;
		}

		public object A
		{
			get
			{
				return getInputValue("A", null);
			}
		}

		public object B
		{
			get
			{
				return getInputValue("B", null);
			}
		}

		public void Sync()
		{
			bool res = false;
			switch (getInput("A").anchorType)
			{
				case AnchorType.Other:
					res = getResult(A, B, operation);
					break;
				case AnchorType.Array:
					res = getResult(A, B, operation);
					break;
				case AnchorType.Float:
					// Unboxing needs a boxed float exactly; a boxed int here throws
					// InvalidCastException.
					res = getResult((float)A, (float)B, operation);
					break;
				case AnchorType.Integer:
					// Convert.ToSingle accepts any numeric box, so 2 and 3 with Lower compare as
					// 2f < 3f and fire OnTrue.
					res = getResult(Convert.ToSingle(A), Convert.ToSingle(B), operation);
					break;
				case AnchorType.String:
					res = getResult((string)A, (string)B, operation);
					break;
				case AnchorType.Bool:
					res = getResult((bool)A, (bool)B, operation);
					break;
				// Any other anchor type leaves res false, so Else fires.
				default:
					break;
			}
			
			if(res)
			{
				SyncVia("OnTrue");
			}
			else
			{
				SyncVia("Else");
			}
		}
	}
}
