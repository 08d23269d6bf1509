// Replacement for the SimpleJSON script library (no registry serves it): the members the game's
// scripts call, handing the parsing on to System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(document.RootElement.Clone());
			}
		}
	}

	/// <summary>
	/// One value of a parsed text; a missing key or index gives an empty node.
	/// </summary>
	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this[string aKey]
		{
			get
			{
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out JsonElement value))
				{
					return new JSONNode(value);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				if (element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength())
				{
					return new JSONNode(element[aIndex]);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public int Count
		{
			get
			{
				switch (element.ValueKind)
				{
					case JsonValueKind.Array: return element.GetArrayLength();
					case JsonValueKind.Object:
						int count = 0;
						foreach (JsonProperty property in element.EnumerateObject())
						{
							count++;
						}
						return count;
					default: return 0;
				}
			}
		}

		/// <summary>
		/// The plain value: a string's text, a number's or boolean's JSON text, else null.
		/// </summary>
		public string Value
		{
			get
			{
				switch (element.ValueKind)
				{
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Number:
					case JsonValueKind.True:
					case JsonValueKind.False: return element.GetRawText();
					default: return null;
				}
			}
		}

		double AsDouble
		{
			get
			{
				double result;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
			}
		}

		public int AsInt
		{
			get { return (int)AsDouble; }
		}

		public float AsFloat
		{
			get { return (float)AsDouble; }
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}

		public override string ToString()
		{
			return element.ValueKind == JsonValueKind.Undefined ? string.Empty : element.GetRawText();
		}
	}
}
