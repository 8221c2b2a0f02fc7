/*
 * Stand-in for the SimpleJSON library (not served by any registry): parsing is handed on to
 * Newtonsoft.Json, and a node gives its JSON text back through ToString.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public class JSONNode
	{
		private JToken token;

		public JSONNode(JToken token)
		{
			this.token = token;
		}

		public override string ToString()
		{
			return token.ToString(Formatting.None);
		}
	}

	public class JSONClass : JSONNode
	{
		public JSONClass(JToken token) : base(token)
		{
		}
	}

	public static class JObject
	{
		public static JSONNode Parse(string text)
		{
			JToken token = JToken.Parse(text);
			return token is Newtonsoft.Json.Linq.JObject ? new JSONClass(token) : new JSONNode(token);
		}
	}
}
