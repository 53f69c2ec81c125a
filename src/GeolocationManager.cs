/*
 * Finds the device's position, turns it into a country through a reverse-geocoding web request,
 * and reports the outcome to IxtemexManager. DetectGPS starts the StartGPS coroutine, which waits
 * for the location service and reads one latitude/longitude fix. It then asks the web service for
 * the address and walks the JSON reply. It ends through LocationSuccess, LocationFail or
 * InternetFail, each of which logs a state and calls IxtemexManager. The isGettingGeo flag keeps a
 * second call from starting while one is still running.
 */
using UnityEngine;
using System.Collections;

public class GeolocationManager : MonoBehaviour {

    /// <summary>
    /// Set only after the user-enabled check passes, and cleared on every later exit path and in
    /// OnDisable.
    /// </summary>
    bool isGettingGeo = false;
    string playerPrefsKey = "Country";

    public void DetectGPS()
    {
        StartCoroutine(StartGPS());
    }

    void LocationSuccess(string country) {
        SetMessage ("Success");
        // Only this exact country string maps to Location.China; any other name, including the 台湾
        // value passed for the 台湾省 province, goes to Location.Global.
        if (country == "中国") {
            IxtemexManager.Instance.LocationSuccess (Location.China);
        } else {
            IxtemexManager.Instance.LocationSuccess (Location.Global);
        }
    }

    void LocationFail()
    {
        SetMessage ("NoGPS");
        IxtemexManager.Instance.LocationFail ();
    }

    void InternetFail()
    {
        SetMessage ("NoInternet");
        IxtemexManager.Instance.LocationFail ();
    }

    void SetMessage(string key)
    {
        IxtemexManager.Instance.Log ("GPS State: " + key);
    }

    void OnDisable()
    {
        Input.location.Stop ();
        // Clearing the flag here means a later DetectGPS call can start a fresh lookup after the
        // component is enabled again.
        isGettingGeo = false;
    }

    string BaiduMapURL(float latitude, float longitude) {
        // Invariant formatting keeps a dot as the decimal mark, so 39.9 never becomes 39,9, which
        // would clash with the comma separating latitude from longitude.
        return System.FormattableString.Invariant($"http://api.map.baidu.com/geocoder/v2/?ak=YOUR_BAIDU_API_KEY&location={latitude},{longitude}&output=json&pois=0");
    }

    IEnumerator StartGPS() {

        // A call made while a lookup is running exits at once and fires no callback.
        if ( isGettingGeo == true) {
            yield break;
        }

        // Reports failure without starting the service, so the flag is never set and needs no
        // reset.
        if (Input.location.isEnabledByUser == false) {
            LocationFail ();
            yield break;
        }

        isGettingGeo = true;

        bool isSuccess = false;
        bool isGPSEnable = true;
        bool isNetworkEnable = true;

        Input.location.Start ();

        // Polls once per second for at most 10 seconds while the service is still initializing.
        int maximumWait = 10;
        while (Input.location.status == LocationServiceStatus.Initializing && maximumWait > 0) {
            yield return new WaitForSeconds (1);
            maximumWait--;
            IxtemexManager.Instance.Log ("status : " + Input.location.status + " , " + maximumWait);
        }

        if (maximumWait < 1 || Input.location.status == LocationServiceStatus.Failed) {

            IxtemexManager.Instance.Log ("Location Failed");
            Input.location.Stop ();
            LocationFail ();
            isGettingGeo = false;
            yield break;
        }

        // The fix is read before Stop, while the service is still running.
        float latitude = Input.location.lastData.latitude;
        float longitude = Input.location.lastData.longitude;

        Input.location.Stop ();

        IxtemexManager.Instance.Log ("Get latitude : " + latitude + "\n" + "longitude : " + longitude);

        string baiduMapURL = BaiduMapURL (latitude, longitude);
        IxtemexManager.Instance.Log ("baiduMapURL : "+baiduMapURL);

        WWW www = new WWW (baiduMapURL);
        // Gives the web request about 5 seconds; if it has not finished by then, it counts as a
        // network failure.
        maximumWait = 5;
        while (!www.isDone && maximumWait > 0 ){
            yield return new WaitForSeconds (1);
            maximumWait--;
            IxtemexManager.Instance.Log ("Check geolocation via internet , " + maximumWait);
        }

        if (!www.isDone || www.error != null) {
            isNetworkEnable = false;
        }

        if (isNetworkEnable) {
            IxtemexManager.Instance.Log ("Get WWW !\n" + www.text);
            // Success needs result.addressComponent.country to exist and be a string; any missing
            // level leaves isSuccess false, which leads to LocationFail below.
            JSONObject result = new JSONObject (www.text);
            if (result.HasField ("result")) {
                result = result.GetField("result");

                if (result.HasField ("addressComponent")) {
                    result = result.GetField ("addressComponent");

                    if (result.HasField("country")) {
                        JSONObject country = result.GetField ("country");
                        if (country.IsString) {
                            isSuccess = true;

                            if (result.HasField("province")) {
                                JSONObject province = result.GetField ("province");
                                if (province.IsString) {
                                    // Only the province value 台湾省 replaces the reported country
                                    // with 台湾; a missing or non-string province keeps the country
                                    // as given.
                                    if (province.str == "台湾省") {
                                        LocationSuccess ("台湾");
                                    } else {
                                        LocationSuccess (country.str);
                                    }
                                } else {
                                    LocationSuccess (country.str);
                                }
                            } else {
                                LocationSuccess (country.str);
                            }
                        }
                    }
                }
            }
        }

        // At most one handler runs here.
        if (isSuccess == false && isNetworkEnable) {
            LocationFail ();
        }
        else if (isGPSEnable == false) {
            LocationFail ();
        }
        else if (isNetworkEnable == false) {
            InternetFail ();
        }

        // Cleared only after a handler has run, so a new DetectGPS call made inside one of the
        // callbacks would still be ignored.
        isGettingGeo = false;
    }
}
