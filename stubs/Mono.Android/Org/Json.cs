// Stand-in for Mono.Android's Org.Json.JSONObject: name/value pairs in memory, written out as JSON text.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Org.Json
{
	public class JSONObject : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public JSONObject() { }
		public JSONObject(IDictionary copyFrom) { foreach (DictionaryEntry e in copyFrom) values[(string)e.Key] = e.Value; }
		public object Opt(string name) => name != null && values.TryGetValue(name, out var v) ? v : null;
		public int Length() => values.Count;
		/// <summary>
		/// Every value is quoted and nothing escaped, unlike Android's JSONObject.
		/// </summary>
		public override string ToString() => "{" + string.Join(",", values.Select(p => $"\"{p.Key}\":" + (p.Value == null ? "null" : $"\"{p.Value}\""))) + "}";
	}
}
