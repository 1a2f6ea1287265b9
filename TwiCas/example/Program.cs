using System;
using TwiCas;

namespace TwiCasExample
{
    // TwiCasExample NAME [LASTMID]: prints the broadcaster's live status and the comments newer
    // than LASTMID (all of them without it).
    static class Program
    {
        static void Main(string[] args)
        {
            // NAME is required; with no arguments this line throws.
            string user = args[0];
            // Absent LASTMID becomes 0, so every comment id counts as newer. uint.Parse throws on
            // a negative or non-numeric value.
            uint lastmid = args.Length > 1 ? uint.Parse(args[1]) : 0;
            TwiCasAPI api = new TwiCasAPI();
            if (api.CheckLiveStatus(user))
            {
                LiveStatus live = api.liveStatus;
                Console.WriteLine("{0} is live: movie {1}, {2} viewers, {3} in total, hashtag {4}, title {5}",
                                  user, live.movieid, live.viewers, live.total, live.hashtag, live.title);
            }
            else
            {
                Console.WriteLine(user + " is not live");
            }
            // Only the first count entries of api.comment are filled in this call.
            int count = api.RetrieveComments(user, lastmid);
            for (int i = 0; i < count; i++)
            {
                Comment comment = api.comment[i];
                Console.WriteLine("{0} {1} ({2}): {3}", comment.commentID, comment.name, comment.userID, comment.message);
            }
            Console.WriteLine(count + " comments");
        }
    }
}
