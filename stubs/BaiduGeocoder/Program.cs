// A small stand-in server for Baidu's reverse geocoder, which can't be reached here. The game reaches
// it as the HTTP proxy that http_proxy names; it answers ?location=LAT,LNG from a table of boxes.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class BaiduGeocoder
{
    static readonly (double South, double North, double West, double East, string Country, string Province)[] s_Boxes =
    {
        (21.8, 25.4, 119.9, 122.1, "中国", "台湾省"),
        (39.4, 41.1, 115.4, 117.6, "中国", "北京市"),
        (35.5, 35.9, 139.3, 140.0, "日本", "东京都"),
    };

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
        Start(port).Wait();
    }

    /// <summary>
    /// Listens on every address, as proxied requests need, and answers until the process ends.
    /// </summary>
    public static Task Start(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        return Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString["location"] ?? ""));
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        });
    }

    static string Answer(string location)
    {
        string[] parts = location.Split(',');
        if (parts.Length == 2 && double.TryParse(parts[0], out double latitude) && double.TryParse(parts[1], out double longitude))
        {
            foreach (var box in s_Boxes)
            {
                if (latitude >= box.South && latitude <= box.North && longitude >= box.West && longitude <= box.East)
                {
                    var address = new { country = box.Country, province = box.Province };
                    return JsonSerializer.Serialize(new { status = 0, result = new { addressComponent = address } });
                }
            }
        }
        return "{\"status\":1}";
    }
}
