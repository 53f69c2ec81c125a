/*
 * Controls two hint panels: a center dialog, which can show several messages, and a bottom panel
 * that is only shown or hidden. ShowCenterWindows stores a HintType, sets the title and question
 * localization keys, and picks either the lone OK button or the Yes/Cancel pair. The button
 * handlers later read that stored type to decide which UIManager action to call. Start sets up the
 * dialog as NoNetwork and then hides both panels.
 */
using UnityEngine;

public class HintWindowsManager : MonoBehaviour
{
    public enum HintType
    {
        NoGPS,
        NoNetwork,
        NoWifi,
        DeleteVideo,
    }
    public GameObject m_CenterWindows;
    public GameObject m_BottomWindows;


    public LocalizationString m_Titlel;
    public LocalizationString m_Ask;
    public GameObject m_YesCanlcelButton;
    public GameObject m_OkButton;



    /// <summary>
    /// The click handlers read this value, so it must describe the dialog currently on screen.
    /// </summary>
    HintType m_HintType = HintType.NoWifi;

    // Use this for initialization
    void Start()
    {
        // Fills the texts and buttons once so the hidden dialog is in a consistent state before
        // its first use.
        UpdateCenterHintType(HintType.NoNetwork);
        HideCenterWindows();

        HideBottomWindows();
    }

    void UpdateCenterHintType(HintType type)
    {
        m_HintType = type;
        switch (m_HintType)
        {
            case HintType.NoGPS:
                m_Titlel.UpdateKey("No GPS");
                m_Ask.UpdateKey("Ask GPS");
                // NoGPS and NoNetwork are notices that only need OK; NoWifi and DeleteVideo are
                // questions that need the Yes/Cancel pair.
                m_YesCanlcelButton.SetActive(false);
                m_OkButton.SetActive(true);
                break;
            case HintType.NoNetwork:
                m_Titlel.UpdateKey(string.Empty);
                m_Ask.UpdateKey("No Network");
                m_YesCanlcelButton.SetActive(false);
                m_OkButton.SetActive(true);
                break;
            case HintType.NoWifi:
                m_Titlel.UpdateKey("No Wifi");
                m_Ask.UpdateKey("Ask Download");
                m_YesCanlcelButton.SetActive(true);
                m_OkButton.SetActive(false);
                break;
            case HintType.DeleteVideo:
                m_Titlel.UpdateKey("Delete Video");
                m_Ask.UpdateKey("Ask Delete");
                m_YesCanlcelButton.SetActive(true);
                m_OkButton.SetActive(false);
                break;
        }
    }

    public void ShowCenterWindows(HintType type)
    {
        // The type is applied before the window is activated, so the dialog appears with its texts
        // and buttons already set.
        UpdateCenterHintType(type);
        m_CenterWindows.SetActive(true);
    }

    public void HideCenterWindows()
    {
        m_CenterWindows.SetActive(false);
    }

    public void OnOKButtonClick()
    {
        // Only the two OK-only types are handled; for NoWifi or DeleteVideo the click does
        // nothing.
        switch (m_HintType)
        {
            case HintType.NoGPS:
                UIManager.Instance.ConfirmGPSMessage();
                break;
            case HintType.NoNetwork:
                UIManager.Instance.ConfirmNetworkMessage();
                break;
        }
    }

    public void OnYesButtonClick()
    {
        // Yes and Cancel act only for NoWifi and DeleteVideo, the two types that show that pair of
        // buttons.
        switch (m_HintType)
        {
            case HintType.NoWifi:
                UIManager.Instance.ConfirmDownload();
                break;
            case HintType.DeleteVideo:
                UIManager.Instance.ConfirmDelete();
                break;
        }
    }

    public void OnCancelButtonClick()
    {
        switch (m_HintType)
        {
            case HintType.NoWifi:
                UIManager.Instance.CancelDownload();
                break;
            case HintType.DeleteVideo:
                UIManager.Instance.CancelDelete();
                break;
        }
    }

    public void ShowBottomWindows()
    {
        m_BottomWindows.SetActive(true);
    }

    public void HideBottomWindows()
    {
        m_BottomWindows.SetActive(false);
    }
}
