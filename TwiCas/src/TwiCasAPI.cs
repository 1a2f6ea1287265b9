/*
 * Reads a user's live status and recent comments from the TwitCasting HTTP API and parses the JSON
 * with Newtonsoft. WebAPI fetches and trims the raw text, returning an empty string on any
 * failure. RetrieveComments and CheckLiveStatus turn that text into the public comment array and
 * liveStatus object, which persist between calls and are overwritten in place. Callers read
 * results from those fields after a call; only the first N comment slots, where N is the value
 * RetrieveComments returns, hold current data.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TwiCas
{
    public class LiveStatus
    {
        public bool live { get; set; }
        public string UserID { get; set; }
        public string movieid { get; set; }
        public uint total { get; set; }
        public uint viewers { get; set; }
        public string hashtag { get; set; }
        public string title { get; set; }
    }

    public class Comment
    {
        public uint commentID { get; set; }
        public string userID { get; set; }
        public string message { get; set; }
        public string name { get; set; }
    }

    public class TwiCasAPI
    {
        /// <summary>
        /// Capacity of the comment array and the most comments one RetrieveComments call will
        /// store.
        /// </summary>
        private const int MAX_COMMENT = 10;
        public LiveStatus liveStatus = new LiveStatus();
        /// <summary>
        /// Slots are created lazily and reused by each RetrieveComments call, so entries past the
        /// returned count may hold data from an earlier call.
        /// </summary>
        public Comment[] comment = new Comment[MAX_COMMENT];

        /// <summary>
        /// Returns the response body for cmd, or an empty string if the request cannot be created
        /// or sent, since all exceptions are swallowed.
        /// </summary>
        private string WebAPI(string cmd)
        {
            string strJSON = "";
            string url = "http://api.twitcasting.tv/api/" + cmd;

            HttpWebRequest req = null;
            try
            {
                req = (HttpWebRequest)WebRequest.Create(url);
            }
            catch (Exception)
            {
            }

            HttpWebResponse res = null;
            try
            {
                if (req != null)
                {
                    res = (HttpWebResponse)req.GetResponse();
                }
            }
            catch(System.ObjectDisposedException)
            {
                res = null;
            }
            catch (Exception)
            {
                res = null;
            }

            if (res != null)
            {
                Stream st = res.GetResponseStream();
                StreamReader sr = new StreamReader(st, Encoding.UTF8);
                try
                {
                    strJSON = sr.ReadToEnd();
                }
                finally
                {
                    sr.Close();
                }

                // Drops the first 9 and last 2 characters. A 20-character body becomes
                // Substring(9, 9). Bodies of 11 characters or fewer are returned unchanged.
                if (strJSON.Length > 11)
                {
                    strJSON = strJSON.Substring(9, strJSON.Length - 11);
                }
            }
            else
            {
                strJSON = "";
            }

            return strJSON;
        }

        /// <summary>
        /// Returns the "name" value when obj is a JSON object, otherwise an empty string; a later
        /// duplicate key would win.
        /// </summary>
        private string GetName(Object obj)
        {
            string name = "";

            if (obj.GetType().Name == "JObject")
            {
                JObject userStatus = obj as JObject;
                foreach (KeyValuePair<string, JToken> data in userStatus)
                {
                    string key = data.Key;
                    string value = data.Value.ToString();
                    switch (key)
                    {
                        case "name":
                            name = value;
                            break;
                    }
                }
            }

            return name;
        }

        /// <summary>
        /// Fills comment from index 0 and returns how many entries were stored. A lastmid above
        /// zero is sent as the since parameter.
        /// </summary>
        public int RetrieveComments(string UserID, uint lastmid = 0)
        {
            int count = 0;
            string url = "commentlist?user=" + UserID;
            if (lastmid > 0)
            {
                url += "&since=" + lastmid;
            }
            string strJSON = WebAPI(url);
            // An empty string means the request failed; the comment array is left as it was.
            if (strJSON == "")
            {
                return 0;
            }
            Object jsonObj = JsonConvert.DeserializeObject(strJSON);
            // The trimmed body must parse to a top-level JSON array for this cast to succeed.
            JArray jA = (JArray)jsonObj;

            foreach (Object obj in jA)
            {
                if (obj.GetType().Name == "JObject")
                {
                    if (comment[count] == null)
                    {
                        comment[count] = new Comment();
                    }
                    // Reset so that fields missing from this entry do not carry over values from
                    // an earlier comment in the same slot.
                    comment[count].message = "";
                    comment[count].userID = "";
                    comment[count].commentID = 0;
                    comment[count].name = "";

                    JObject entry = obj as JObject;
                    foreach (KeyValuePair<string, JToken> data in entry)
                    {
                        switch (data.Key)
                        {
                            case "message":
                                comment[count].message = data.Value.ToString();
                                break;
                            case "userid":
                                comment[count].userID = data.Value.ToString();
                                break;
                            case "commentid":
                                // Convert.ToUInt32 throws on a non-numeric or negative value.
                                comment[count].commentID = Convert.ToUInt32(data.Value.ToString());
                                break;
                            case "userstatus":
                                comment[count].name = GetName(data.Value);
                                break;
                        }
                    }
                    // Entries without a positive commentid are not counted, so the next entry
                    // overwrites the same slot.
                    if (comment[count].commentID > 0)
                    {
                        count++;
                        // Stops after storing MAX_COMMENT entries, e.g. the tenth stored comment
                        // makes count 10 and ends the loop.
                        if (count > MAX_COMMENT - 1)
                        {
                            break;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Updates liveStatus from the livestatus endpoint and returns its live flag.
        /// </summary>
        public bool CheckLiveStatus(string UserID)
        {
            Object jsonObj = null;

            string strJSON = WebAPI("livestatus?user=" + UserID);
            if (strJSON == null)
            {
                return liveStatus.live;
            }

            jsonObj = JsonConvert.DeserializeObject(strJSON);

            // If parsing gives no object, liveStatus is left untouched and the previous live value
            // is returned.
            if (jsonObj == null)
            {
                return liveStatus.live;
            }

            liveStatus.UserID = UserID;
            liveStatus.movieid = "";
            // Only these three fields are reset; total, viewers, hashtag and title keep earlier
            // values when the response omits them.
            liveStatus.live = false;

            if (jsonObj.GetType().Name == "JObject")
            {
                JObject status = jsonObj as JObject;
                foreach (KeyValuePair<string, JToken> data in status)
                {
                    string key = data.Key;
                    string value = data.Value.ToString();
                    switch (key)
                    {
                        case "islive":
                            // A JSON boolean true turns into the string "True" through ToString,
                            // so any other value counts as not live.
                            if (value == "True")
                            {
                                liveStatus.live = true;
                            }
                            else
                            {
                                liveStatus.live = false;
                            }
                            break;
                        case "movieid":
                            liveStatus.movieid = value;
                            break;
                        case "total":
                            // Convert.ToUInt32 throws on a non-numeric or negative value.
                            liveStatus.total = Convert.ToUInt32(value);
                            break;
                        case "viewers":
                            liveStatus.viewers = Convert.ToUInt32(value);
                            break;
                        case "hashtag":
                            liveStatus.hashtag = value;
                            break;
                        case "title":
                            liveStatus.title = value;
                            break;
                    }
                }
            }
            return liveStatus.live;
        }
    }
}
