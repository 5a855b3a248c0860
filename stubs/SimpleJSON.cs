// Replacement for SimpleJSON, the JSON reader that LoadData calls: only its members, with the
// parsing handed to System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON {

	public class JSONNode {
		readonly JsonElement? element;

		JSONNode(JsonElement? element) { this.element = element; }

		public static JSONNode Parse(string text) {
			using (JsonDocument document = JsonDocument.Parse(text)) {
				return new JSONNode(document.RootElement.Clone());
			}
		}

		/// <summary>A missing key gives an empty node, so lookups chain.</summary>
		public JSONNode this[string key] {
			get {
				JsonElement child;
				if (element != null && element.Value.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(key, out child)) {
					return new JSONNode(child);
				}
				return new JSONNode(null);
			}
		}

		/// <summary>The text of a string, the literal of another value, "" for an empty node or null.</summary>
		public string Value {
			get {
				if (element == null || element.Value.ValueKind == JsonValueKind.Null) {
					return "";
				}
				return element.Value.ValueKind == JsonValueKind.String ? element.Value.GetString() : element.Value.GetRawText();
			}
		}

		public bool AsBool {
			get {
				bool value;
				return bool.TryParse(Value, out value) && value;
			}
		}

		public int AsInt {
			get {
				double value;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? (int)value : 0;
			}
		}
	}
}
