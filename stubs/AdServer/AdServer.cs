// Stand-in for the custom-ads server: serves the promo list and blank placeholder images on 127.0.0.1, on a free port.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class AdServer
{
    // Every image it serves: a blank 1x1 PNG.
    public static readonly byte[] image = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

    private readonly HttpListener listener = new HttpListener();
    public readonly string url;
    public string promo;
    // The query of each request for the promo list.
    public readonly List<string> queries = new List<string>();

    public AdServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        promo = ("{'active': true, 'links': [{'link': {'url': 'HOST/play'}}], 'banners': ["
            + "{'banner': {'url': 'HOST/click/banner1', 'image': 'HOST/banner1.png'}},"
            + "{'banner': {'url': 'HOST/click/banner2', 'image': 'HOST/banner2.png'}}], 'interstitials': ["
            + "{'interstitial': {'url': 'HOST/click/interstitial1', 'image': 'HOST/interstitial1.png'}}]}")
            .Replace('\'', '"').Replace("HOST/", url);
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Serve);
    }

    public string jsonUrl => url + "promo.json";

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            string path = context.Request.Url.AbsolutePath;
            byte[] body = new byte[0];
            if (path == "/promo.json")
            {
                lock (queries) queries.Add(context.Request.Url.Query);
                body = Encoding.UTF8.GetBytes(promo);
            }
            else if (path.EndsWith(".png"))
                body = image;
            else
                context.Response.StatusCode = 404;
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        }
    }
}
