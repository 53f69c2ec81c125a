using UnityEngine;

/// <summary>
/// Receives the answers of the hint windows. Each answer is logged and closes the center window.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public HintWindowsManager m_HintWindowsManager;

    void Awake()
    {
        Instance = this;
    }

    public void ConfirmGPSMessage()
    {
        Answer("ConfirmGPSMessage");
    }

    public void ConfirmNetworkMessage()
    {
        Answer("ConfirmNetworkMessage");
    }

    public void ConfirmDownload()
    {
        Answer("ConfirmDownload");
    }

    public void CancelDownload()
    {
        Answer("CancelDownload");
    }

    public void ConfirmDelete()
    {
        Answer("ConfirmDelete");
    }

    public void CancelDelete()
    {
        Answer("CancelDelete");
    }

    void Answer(string answer)
    {
        IxtemexManager.Instance.Log("Answer: " + answer);
        m_HintWindowsManager.HideCenterWindows();
    }
}
