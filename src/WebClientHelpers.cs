using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace TubeStar
{
    public static class WebClientHelpers
    {
        /// <summary>
        /// Posts one form field to url and reads the JSON answer as T. A network or HTTP error
        /// throws.
        /// </summary>
        public static T DownloadPostData<T>(string url, string name, string value)
        {
            using (var client = new WebClient ()) {
                var form = new NameValueCollection ();
                form.Add (name, value);
                var answer = client.UploadValues (url, form);
                return JsonConvert.DeserializeObject<T> (Encoding.UTF8.GetString (answer));
            }
        }

        /// <summary>
        /// Downloads the JSON at uri as T and calls back on the caller's thread, with null when
        /// the download failed.
        /// </summary>
        public static void Download<T>(Uri uri, Action<T> callback) where T : class
        {
            var client = new WebClient ();
            client.DownloadStringCompleted += (sender, e) => {
                client.Dispose ();
                callback (e.Error == null ? JsonConvert.DeserializeObject<T> (e.Result) : null);
            };
            client.DownloadStringAsync (uri);
        }

        /// <summary>
        /// Downloads the image at uri and calls back on the caller's thread with a stream over its
        /// bytes. A failed download makes no call.
        /// </summary>
        public static void DownloadImage(Uri uri, Action<Stream> callback)
        {
            var client = new WebClient ();
            client.DownloadDataCompleted += (sender, e) => {
                client.Dispose ();
                if (e.Error == null) {
                    callback (new MemoryStream (e.Result));
                }
            };
            client.DownloadDataAsync (uri);
        }
    }
}
