// A stand-in for the JSONObject library: only the members the game calls, handing on to
// System.Text.Json. Text that is not JSON gives an object with no fields.
using System.Text.Json;

public class JSONObject
{
    readonly JsonElement m_Element;

    JSONObject(JsonElement element)
    {
        m_Element = element;
    }

    public JSONObject(string text)
    {
        try
        {
            m_Element = JsonDocument.Parse(text).RootElement;
        }
        catch (JsonException)
        {
        }
    }

    public bool HasField(string name)
    {
        return m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(name, out _);
    }

    public JSONObject GetField(string name)
    {
        return new JSONObject(m_Element.GetProperty(name));
    }

    public bool IsString => m_Element.ValueKind == JsonValueKind.String;

    public string str => m_Element.GetString();
}
