using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the text of a localization key on its Text.
/// </summary>
public class LocalizationString : MonoBehaviour
{
    /// <summary>
    /// The English text of each key that the dialogs use.
    /// </summary>
    static readonly Dictionary<string, string> s_English = new Dictionary<string, string>
    {
        { "No GPS", "No GPS" },
        { "Ask GPS", "Turn on GPS?" },
        { "No Network", "No network." },
        { "No Wifi", "No Wi-Fi" },
        { "Ask Download", "Download without Wi-Fi?" },
        { "Delete Video", "Delete Video" },
        { "Ask Delete", "Delete this video?" },
    };

    public Text m_Text;
    public string m_Key;

    public void UpdateKey(string key)
    {
        m_Key = key;
        m_Text.text = key == string.Empty ? string.Empty : s_English[key];
    }
}
