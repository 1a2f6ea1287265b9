using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TwiCas.Tests
{
    public class TwiCasApiTests
    {
        // Starts the API stand-in on a free loopback port and points the HTTP proxy at it.
        static void Serve(JObject data)
        {
            // Port 0 lets the system pick a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // As a background thread, the server does not keep the test process alive.
            new Thread(() => TwiCasApiServer.Program.Serve(listener, data)) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://" + listener.LocalEndpoint);
        }

        static JObject Alice(JArray comments)
        {
            return JObject.FromObject(new
            {
                alice = new
                {
                    live = new { islive = true, movieid = "1001", total = 120, viewers = 8, hashtag = "#alice", title = "Walk" },
                    comments = comments
                }
            });
        }

        [Fact]
        public void CheckLiveStatusReadsTheBroadcastersFields()
        {
            Serve(Alice(new JArray()));
            TwiCasAPI api = new TwiCasAPI();
            Assert.True(api.CheckLiveStatus("alice"));
            Assert.Equal("alice", api.liveStatus.UserID);
            Assert.Equal("1001", api.liveStatus.movieid);
            Assert.Equal(120u, api.liveStatus.total);
            Assert.Equal(8u, api.liveStatus.viewers);
            Assert.Equal("#alice", api.liveStatus.hashtag);
            Assert.Equal("Walk", api.liveStatus.title);

            // An unknown broadcaster gives false and also clears the live flag.
            Assert.False(api.CheckLiveStatus("nobody"));
            Assert.False(api.liveStatus.live);
        }

        [Fact]
        public void RetrieveCommentsFillsAtMostTenSlotsWithNewerComments()
        {
            JArray comments = new JArray();
            for (int id = 1; id <= 12; id++)
            {
                comments.Add(JObject.FromObject(new { commentid = id, userid = "u" + id, message = "m" + id, userstatus = new { name = "n" + id } }));
            }
            // This comment has no commentid and is inserted second. It takes no slot, so the
            // twelve numbered comments fill ten slots with ids 1 to 10.
            comments.Insert(1, JObject.FromObject(new { userid = "system", message = "no id" }));
            Serve(Alice(comments));
            TwiCasAPI api = new TwiCasAPI();

            Assert.Equal(10, api.RetrieveComments("alice"));
            Assert.Equal(1u, api.comment[0].commentID);
            Assert.Equal("u1", api.comment[0].userID);
            Assert.Equal("m1", api.comment[0].message);
            Assert.Equal("n1", api.comment[0].name);
            Assert.Equal(2u, api.comment[1].commentID);
            Assert.Equal(10u, api.comment[9].commentID);

            // With lastmid 10, only ids 11 and 12 are newer, so two slots are filled.
            Assert.Equal(2, api.RetrieveComments("alice", 10));
            Assert.Equal(11u, api.comment[0].commentID);
            Assert.Equal("m12", api.comment[1].message);

            Assert.Equal(0, api.RetrieveComments("nobody"));
        }

        [Fact]
        public void UnreachableApiKeepsTheLastLiveValueAndGivesNoComments()
        {
            Serve(Alice(new JArray()));
            TwiCasAPI api = new TwiCasAPI();
            Assert.True(api.CheckLiveStatus("alice"));

            // Starting a listener and then stopping it leaves a port with nothing listening, so
            // every request through this proxy fails.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://" + closed.LocalEndpoint);
            closed.Stop();
            // After a failed request, the last known value, true, is kept.
            Assert.True(api.CheckLiveStatus("alice"));
            Assert.Equal(0, api.RetrieveComments("alice"));
        }
    }
}
