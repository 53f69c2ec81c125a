using UnityEngine;

/// <summary>
/// The game's manager. Detects the player's location when the game starts, and writes the log.
/// </summary>
public class IxtemexManager : MonoBehaviour
{
    public static IxtemexManager Instance;

    public GeolocationManager m_GeolocationManager;

    /// <summary>
    /// The location that the detection found, none until it succeeds.
    /// </summary>
    public Location? m_Location;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        m_GeolocationManager.DetectGPS();
    }

    public void LocationSuccess(Location location)
    {
        m_Location = location;
        Log("Location: " + location);
    }

    public void LocationFail()
    {
        UIManager.Instance.m_HintWindowsManager.ShowCenterWindows(HintWindowsManager.HintType.NoGPS);
    }

    public void Log(string message)
    {
        Debug.Log(message);
    }
}
