using System;
using System.Security.Cryptography;
using System.Text;

namespace TubeStar
{
    /// <summary>
    /// The game's data store: Game Jolt's Game API.
    /// </summary>
    public static class DataStoreManager
    {
        /// <summary>
        /// The signed call that sets key in the data store; the data is posted as the form field
        /// "data".
        /// </summary>
        public static Uri GetSetDataUri(string key)
        {
            string url = string.Format ("{0}data-store/set/?game_id={1}&key={2}&format=json", Settings.GameJoltApiUri, Settings.GameJoltGameId, Uri.EscapeDataString (key));
            return new Uri (string.Format ("{0}&signature={1}", url, GetSignature (url)));
        }

        // Game Jolt signs a call with the MD5 of its URL followed by the game's private key.
        private static string GetSignature(string url)
        {
            using (var md5 = MD5.Create ()) {
                var hash = md5.ComputeHash (Encoding.UTF8.GetBytes (url + Settings.GameJoltPrivateKey));
                return BitConverter.ToString (hash).Replace ("-", string.Empty).ToLowerInvariant ();
            }
        }
    }
}
