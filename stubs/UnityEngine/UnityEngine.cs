// A plain stand-in for the Unity engine: only the members the game's scripts and the example call.
using System;
using System.Collections;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Runs the coroutine to its end at once, sleeping through each WaitForSeconds.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is WaitForSeconds wait)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait.m_Seconds));
                }
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, with the value when it takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public enum LocationServiceStatus
    {
        Stopped,
        Initializing,
        Failed,
    }

    public struct LocationInfo
    {
        public float latitude;
        public float longitude;
    }

    /// <summary>
    /// The GPS device, which the host sets.
    /// </summary>
    public class LocationService
    {
        public bool isEnabledByUser;
        public LocationServiceStatus status;
        public LocationInfo lastData;

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }

    public static class Input
    {
        public static readonly LocationService location = new LocationService();
    }

    /// <summary>
    /// A real HTTP GET, through the http_proxy setting. Each request has its own client, so that
    /// it takes the proxy setting of its time.
    /// </summary>
    public class WWW
    {
        readonly Task<HttpResponseMessage> m_Request;

        public WWW(string url)
        {
            m_Request = new HttpClient().GetAsync(url);
        }

        public bool isDone => m_Request.IsCompleted;

        public string error
        {
            get
            {
                if (m_Request.Exception != null)
                {
                    return m_Request.Exception.InnerException.Message;
                }
                return m_Request.IsCompleted && !m_Request.Result.IsSuccessStatusCode ? m_Request.Result.StatusCode.ToString() : null;
            }
        }

        public string text => m_Request.Result.Content.ReadAsStringAsync().Result;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
