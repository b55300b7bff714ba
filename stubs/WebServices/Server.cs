// Stand-in for the game's web services, which can't be had here: Game Jolt's data store (its
// data-store/set call) and YouTube's search and thumbnails, served on a loopback HttpListener.
// Stored data is kept in memory only.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace WebServices
{
    public class Server
    {
        // The videos that the search knows: id and title.
        private static readonly string[][] Catalogue = {
            new[] { "vid00000001", "Platform game speedrun" },
            new[] { "vid00000002", "Ten tips for your first strategy game" },
            new[] { "vid00000003", "Racing game review" },
            new[] { "vid00000004", "Gaming news of the week" },
            new[] { "vid00000005", "Guitar lesson for beginners" },
            new[] { "vid00000006", "Music from the city park" },
            new[] { "vid00000007", "Stand-up comedy night" },
            new[] { "vid00000008", "Entertainment tonight: the best trailers" },
            new[] { "vid00000009", "Education: how bridges stand up" },
            new[] { "vid00000010", "Short film & animation festival" }
        };

        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        private readonly HttpListener _listener = new HttpListener ();
        private readonly string _privateKey;

        private Server(string privateKey)
        {
            _privateKey = privateKey;
        }

        /// <summary>
        /// The data store: posted data under its key.
        /// </summary>
        public ConcurrentDictionary<string, string> DataStore { get; } = new ConcurrentDictionary<string, string> ();

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args [0] : "http://127.0.0.1:5080/";
            Start (prefix, args.Length > 1 ? args [1] : string.Empty);
            Console.WriteLine ("Listening on {0}", prefix);
            Thread.Sleep (Timeout.Infinite);
        }

        /// <summary>
        /// Listens on prefix, a loopback address such as http://127.0.0.1:5080/, and checks the
        /// data store's calls against privateKey.
        /// </summary>
        public static Server Start(string prefix, string privateKey)
        {
            var server = new Server (privateKey);
            server._listener.Prefixes.Add (prefix);
            server._listener.Start ();
            Task.Run (server.Serve);
            return server;
        }

        public void Stop()
        {
            _listener.Close ();
        }

        private void Serve()
        {
            while (_listener.IsListening) {
                HttpListenerContext context;
                try {
                    context = _listener.GetContext ();
                } catch (HttpListenerException) {
                    return;
                }
                try {
                    Handle (context);
                } catch (Exception e) {
                    Console.WriteLine (e.Message);
                    context.Response.Abort ();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST" && path.EndsWith ("/data-store/set/")) {
                SetData (context);
            } else if (request.HttpMethod == "GET" && path.EndsWith ("/search")) {
                Search (context);
            } else if (request.HttpMethod == "GET" && Catalogue.Any (v => path.EndsWith ("/" + v [0] + "/default.jpg"))) {
                // YouTube serves default.jpg as a JPEG, but this stub answers with a blank BMP and
                // content type image/bmp.
                Answer (context, 200, "image/bmp", BlankImage ());
            } else {
                Answer (context, 404, "text/plain", Encoding.UTF8.GetBytes ("Not found"));
            }
        }

        private void SetData(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string data = HttpUtility.ParseQueryString (new StreamReader (context.Request.InputStream).ReadToEnd ()) ["data"];
            // Game Jolt signs the URL before "&signature=" followed by the game's private key.
            string url = context.Request.Url.GetLeftPart (UriPartial.Authority) + context.Request.RawUrl;
            int signatureAt = url.IndexOf ("&signature=");
            string message = null;
            if (string.IsNullOrEmpty (query ["game_id"]) || string.IsNullOrEmpty (query ["key"]) || data == null) {
                message = "game_id, key and data are required.";
            } else if (signatureAt < 0 || query ["signature"] != Convert.ToHexStringLower (MD5.HashData (Encoding.UTF8.GetBytes (url.Substring (0, signatureAt) + _privateKey)))) {
                message = "The signature is not valid.";
            }
            if (message != null) {
                AnswerJson (context, 400, new { response = new { success = "false", message } });
                return;
            }
            DataStore [query ["key"]] = data;
            Console.WriteLine ("Stored {0}: {1} characters", query ["key"], data.Length);
            AnswerJson (context, 200, new { response = new { success = "true" } });
        }

        // Finds the videos whose title holds any word of q; a page token is the index of the
        // page's first video.
        private void Search(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string[] words = (query ["q"] ?? string.Empty).Split (' ', StringSplitOptions.RemoveEmptyEntries);
            var found = Catalogue.Where (v => words.Any (w => v [1].Contains (w, StringComparison.OrdinalIgnoreCase))).ToList ();
            // The YouTube Data API takes maxResults only from 0 to 50 and refuses a missing or
            // invalid key, but this stub takes any count and ignores the key.
            int count = int.Parse (query ["maxResults"] ?? "5");
            int start = int.Parse (query ["pageToken"] ?? "0");
            AnswerJson (context, 200, new {
                kind = "youtube#searchListResponse",
                prevPageToken = start > 0 ? Math.Max (0, start - count).ToString () : null,
                nextPageToken = start + count < found.Count ? (start + count).ToString () : null,
                items = found.Skip (start).Take (count).Select (v => new { kind = "youtube#searchResult", id = new { kind = "youtube#video", videoId = v [0] } })
            });
        }

        // A blank 120x90 bitmap, the size of YouTube's small thumbnails.
        private static byte[] BlankImage()
        {
            const int width = 120, height = 90, size = width * 3 * height;
            var stream = new MemoryStream ();
            var writer = new BinaryWriter (stream);
            writer.Write (Encoding.ASCII.GetBytes ("BM"));
            writer.Write (54 + size);
            writer.Write (0);
            writer.Write (54);
            writer.Write (40);
            writer.Write (width);
            writer.Write (height);
            writer.Write ((short)1);
            writer.Write ((short)24);
            foreach (int value in new[] { 0, size, 2835, 2835, 0, 0 }) {
                writer.Write (value);
            }
            writer.Write (Enumerable.Repeat ((byte)0xC0, size).ToArray ());
            return stream.ToArray ();
        }

        private static void AnswerJson(HttpListenerContext context, int status, object answer)
        {
            Answer (context, status, "application/json; charset=UTF-8", JsonSerializer.SerializeToUtf8Bytes (answer, JsonOptions));
        }

        private static void Answer(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write (body, 0, body.Length);
            context.Response.Close ();
        }
    }
}
