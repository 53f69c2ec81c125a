/*
 * Runs the game's location detection and hint windows through the example's Scene, with the
 * geocoder stub started once for the class and reached as the HTTP proxy. Each test builds a fresh
 * Scene, so Awake and Start run again, then checks the stored location, the center window, the
 * Scene.Windows() text or the captured log.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static HintWindowsManager;

/// <summary>
/// The jobs, through the example's scene. One class, as the engine stand-in's state is static.
/// </summary>
public class JobsTests
{
    const int c_GeocoderPort = 18090;

    /// <summary>
    /// Runs once for the class, so every test shares one stub listener on the same port.
    /// </summary>
    static JobsTests()
    {
        BaiduGeocoder.Start(c_GeocoderPort);
    }

    readonly StringWriter m_Log = new StringWriter();

    public JobsTests()
    {
        // Debug.Log writes to Console, so log lines from UIManager.Answer land in this test's own
        // writer.
        Console.SetOut(m_Log);
        // WWW builds a new HttpClient per request, so this default proxy set before the Scene is
        // what the detection uses.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + c_GeocoderPort);
        // Input.location is static, so a Failed status from an earlier test would otherwise carry
        // over.
        Input.location.status = default;
    }

    /// <summary>
    /// One point inside the Beijing box, one inside the Taiwan box, and one inside the Tokyo box;
    /// "0 0" lies outside every box, so the stub replies status 1; "" leaves the GPS disabled.
    /// </summary>
    [Theory]
    [InlineData("39.9 116.4", Location.China)]
    [InlineData("25.03 121.56", Location.Global)]
    [InlineData("35.7 139.7", Location.Global)]
    [InlineData("0 0", null)]
    [InlineData("", null)]
    [InlineData("39.9 116.4", null, LocationServiceStatus.Failed)]
    public void DetectionReportsChinaOrGlobalOrShowsNoGPS(string position, Location? location, LocationServiceStatus status = default)
    {
        Input.location.status = status;
        Scene scene = new Scene(position.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(location, scene.m_IxtemexManager.m_Location);
        // LocationFail is the path that shows the center window, so the window is expected exactly
        // when no location was stored.
        Assert.Equal(location == null, scene.m_HintWindowsManager.m_CenterWindows.activeSelf);
    }

    [Fact]
    public void DetectionWithoutReplyShowsNoGPS()
    {
        // Points the proxy at a port where the stub does not listen.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
        Scene scene = new Scene("39.9", "116.4");
        Assert.Null(scene.m_IxtemexManager.m_Location);
        Assert.True(scene.m_HintWindowsManager.m_CenterWindows.activeSelf);
    }

    [Theory]
    [InlineData(HintType.NoGPS, "\"No GPS\" \"Turn on GPS?\" [OK]")]
    [InlineData(HintType.NoNetwork, "\"\" \"No network.\" [OK]")]
    [InlineData(HintType.NoWifi, "\"No Wi-Fi\" \"Download without Wi-Fi?\" [Yes] [Cancel]")]
    [InlineData(HintType.DeleteVideo, "\"Delete Video\" \"Delete this video?\" [Yes] [Cancel]")]
    public void CenterWindowShowsTheTextsAndButtonsOfItsType(HintType type, string window)
    {
        Scene scene = new Scene();
        scene.m_HintWindowsManager.ShowCenterWindows(type);
        Assert.Equal("Center window: " + window + "\nBottom window: hidden", scene.Windows());
        scene.m_HintWindowsManager.HideCenterWindows();
        Assert.Equal("Center window: hidden\nBottom window: hidden", scene.Windows());
    }

    [Theory]
    [InlineData(HintType.NoGPS, "OnOKButtonClick", "ConfirmGPSMessage")]
    [InlineData(HintType.NoNetwork, "OnOKButtonClick", "ConfirmNetworkMessage")]
    [InlineData(HintType.NoWifi, "OnYesButtonClick", "ConfirmDownload")]
    [InlineData(HintType.NoWifi, "OnCancelButtonClick", "CancelDownload")]
    [InlineData(HintType.DeleteVideo, "OnYesButtonClick", "ConfirmDelete")]
    [InlineData(HintType.DeleteVideo, "OnCancelButtonClick", "CancelDelete")]
    [InlineData(HintType.NoWifi, "OnOKButtonClick", null)]
    public void AnswerReachesTheHandlerOfTheShownTypeAndClosesTheWindow(HintType type, string button, string handler)
    {
        Scene scene = new Scene();
        scene.m_HintWindowsManager.ShowCenterWindows(type);
        // Drops the detection's log so only the answer line remains.
        m_Log.GetStringBuilder().Clear();
        scene.m_HintWindowsManager.SendMessage(button);
        Assert.Equal(handler == null ? "" : "Answer: " + handler + "\n", m_Log.ToString());
        Assert.Equal(handler == null, scene.m_HintWindowsManager.m_CenterWindows.activeSelf);
    }

    [Fact]
    public void BottomWindowIsShownAndHidden()
    {
        Scene scene = new Scene();
        scene.m_HintWindowsManager.ShowBottomWindows();
        Assert.True(scene.m_HintWindowsManager.m_BottomWindows.activeSelf);
        scene.m_HintWindowsManager.HideBottomWindows();
        Assert.False(scene.m_HintWindowsManager.m_BottomWindows.activeSelf);
    }
}
