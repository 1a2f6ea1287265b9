// Stand-in for the live service's web API that TwiCasAPI calls (livestatus and commentlist). It
// listens on 127.0.0.1 only and is reached as an HTTP proxy, so it answers the path and query of
// each request whatever its host. Broadcasters, their live fields and comments come from a JSON
// file: { "NAME": { "live": { "islive": true, ... }, "comments": [ { "commentid": 1, ... } ] } }.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TwiCasApiServer
{
    public static class Program
    {
        // TwiCasApiServer PORT DATAFILE
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on " + listener.LocalEndpoint);
            Serve(listener, JObject.Parse(File.ReadAllText(args[1])));
        }

        public static void Serve(TcpListener listener, JObject data)
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = reader.ReadLine().Split(' ');
                    while (reader.ReadLine() != "")
                    {
                    }
                    string body = Answer(new Uri(new Uri("http://localhost/"), request[1]), data);
                    byte[] content = Encoding.UTF8.GetBytes(body ?? "");
                    string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
                        "\r\nContent-Type: text/javascript; charset=utf-8\r\nContent-Length: " + content.Length +
                        "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(content, 0, content.Length);
                }
            }
        }

        // The body for a request, wrapped as a callback the way the API sends it; null when the
        // path is not one the API serves.
        static string Answer(Uri url, JObject data)
        {
            var query = HttpUtility.ParseQueryString(url.Query);
            JToken user = data[query["user"] ?? ""];
            JToken json;
            if (url.AbsolutePath.EndsWith("/livestatus"))
            {
                json = user?["live"] ?? new JObject(new JProperty("islive", false));
            }
            else if (url.AbsolutePath.EndsWith("/commentlist"))
            {
                uint since = uint.Parse(query["since"] ?? "0");
                json = new JArray((user?["comments"] ?? new JArray())
                    .Where(comment => since == 0 || (uint?)comment["commentid"] > since));
            }
            else
            {
                return null;
            }
            return "callback(" + json.ToString(Formatting.None) + ");";
        }
    }
}
