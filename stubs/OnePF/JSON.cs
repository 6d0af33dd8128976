// Stand-in for the OpenIAB plug-in's JSON reader (OnePF.JSON), reading through System.Text.Json.
using System.Linq;
using System.Text.Json;

namespace OnePF
{
    public class JSON
    {
        private readonly JsonElement element;

        public JSON(string text) : this(JsonDocument.Parse(text).RootElement) { }

        private JSON(JsonElement element) { this.element = element; }

        public bool ToBoolean(string key) => element.TryGetProperty(key, out JsonElement value) && value.GetBoolean();

        // A missing array reads as empty.
        public T[] ToArray<T>(string key) =>
            element.TryGetProperty(key, out JsonElement value)
                ? value.EnumerateArray().Select(e => (T)(object)new JSON(e)).ToArray()
                : new T[0];

        public JSON ToJSON(string key) => new JSON(element.GetProperty(key));

        public string ToString(string key) => element.GetProperty(key).GetString();
    }
}
