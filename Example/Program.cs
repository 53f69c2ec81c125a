using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The console start. It does Unity's part: builds and wires the scene, sends Awake then Start,
/// and delivers the typed clicks to the hint windows.
/// </summary>
public class Scene
{
    public IxtemexManager m_IxtemexManager = new IxtemexManager();
    public HintWindowsManager m_HintWindowsManager = new HintWindowsManager();

    /// <summary>
    /// Puts the GPS at LAT LNG, or off when no position is given, then starts the scene.
    /// </summary>
    public Scene(params string[] position)
    {
        HintWindowsManager hints = m_HintWindowsManager;
        hints.m_CenterWindows = new GameObject();
        hints.m_BottomWindows = new GameObject();
        hints.m_Titlel = new LocalizationString { m_Text = new Text() };
        hints.m_Ask = new LocalizationString { m_Text = new Text() };
        hints.m_YesCanlcelButton = new GameObject();
        hints.m_OkButton = new GameObject();
        UIManager ui = new UIManager { m_HintWindowsManager = hints };
        GeolocationManager geolocation = new GeolocationManager();
        m_IxtemexManager.m_GeolocationManager = geolocation;

        Input.location.isEnabledByUser = position.Length == 2;
        if (Input.location.isEnabledByUser)
        {
            Input.location.lastData = new LocationInfo { latitude = float.Parse(position[0]), longitude = float.Parse(position[1]) };
        }

        // The hint windows start first, so that the window the detection shows stays shown.
        MonoBehaviour[] behaviours = { hints, ui, geolocation, m_IxtemexManager };
        foreach (string message in new[] { "Awake", "Start" })
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.SendMessage(message);
            }
        }
    }

    public string Windows()
    {
        HintWindowsManager hints = m_HintWindowsManager;
        string center = !hints.m_CenterWindows.activeSelf ? "hidden"
            : "\"" + hints.m_Titlel.m_Text.text + "\" \"" + hints.m_Ask.m_Text.text + "\""
                + (hints.m_OkButton.activeSelf ? " [OK]" : "")
                + (hints.m_YesCanlcelButton.activeSelf ? " [Yes] [Cancel]" : "");
        return "Center window: " + center + "\nBottom window: " + (hints.m_BottomWindows.activeSelf ? "shown" : "hidden");
    }

    static void Main(string[] args)
    {
        Scene scene = new Scene(args);
        Console.WriteLine(scene.Windows());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Console.WriteLine("> " + line);
                scene.m_HintWindowsManager.SendMessage(words[0], words.Length > 1 ? Enum.Parse<HintWindowsManager.HintType>(words[1]) : null);
                Console.WriteLine(scene.Windows());
            }
        }
    }
}
