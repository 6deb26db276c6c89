// Stand-in for the MiniJSON plug-in: Json.Serialize and Json.Deserialize, handed on to System.Text.Json.
// Objects come back as Dictionary<string, object>, arrays as List<object>, whole numbers as long,
// other numbers as double.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return Convert(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
						dict[p.Name] = Convert(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
						list.Add(Convert(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(Plain(obj));
		}

		static object Plain(object obj)
		{
			if (obj is string || obj == null)
				return obj;
			if (obj is IDictionary)
			{
				var dict = new Dictionary<string, object>();
				foreach (DictionaryEntry entry in (IDictionary)obj)
					dict[entry.Key.ToString()] = Plain(entry.Value);
				return dict;
			}
			if (obj is IEnumerable)
			{
				var list = new List<object>();
				foreach (object item in (IEnumerable)obj)
					list.Add(Plain(item));
				return list;
			}
			// Other values go to System.Text.Json, which writes an enum as its number and a class
			// as its public properties; MiniJSON writes both as their ToString text.
			return obj;
		}
	}
}
