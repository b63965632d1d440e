// Stand-in for the JSONObject library: the parsing is handed to System.Text.Json. An object's
// keys and values stand in two parallel lists, an array's values in list.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public List<string> keys = new List<string>();
    public List<JSONObject> list = new List<JSONObject>();
    public float n;
    public bool b;
    public string str;

    public bool IsNumber { get; private set; }
    public bool IsBool { get; private set; }

    public JSONObject(string text)
    {
        using JsonDocument document = JsonDocument.Parse(text);
        Read(document.RootElement);
    }

    private JSONObject(JsonElement element)
    {
        Read(element);
    }

    /// <summary>
    /// A JSON null matches no case and leaves every field empty with no flag set; the real library
    /// marks it with its null type.
    /// </summary>
    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    keys.Add(property.Name);
                    list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                foreach (JsonElement item in element.EnumerateArray())
                    list.Add(new JSONObject(item));
                break;
            case JsonValueKind.Number:
                IsNumber = true;
                n = element.GetSingle();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                IsBool = true;
                b = element.GetBoolean();
                break;
            case JsonValueKind.String:
                str = element.GetString();
                break;
        }
    }
}
