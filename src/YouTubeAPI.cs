using System;

namespace TubeStar
{
    /// <summary>
    /// Addresses of the YouTube Data API v3 and of YouTube's thumbnails.
    /// </summary>
    public static class YouTubeAPI
    {
        /// <summary>
        /// The search for count videos matching searchText. It holds a query, so a page token is
        /// appended with "&amp;pageToken=".
        /// </summary>
        public static Uri GetRandomImages(string searchText, int count)
        {
            return new Uri (string.Format ("{0}search?part=id&type=video&maxResults={1}&q={2}&key={3}", Settings.YouTubeApiUri, count, Uri.EscapeDataString (searchText), Settings.YouTubeApiKey));
        }

        /// <summary>
        /// The 120x90 thumbnail of a video.
        /// </summary>
        public static Uri GetSmallPhotoUri(string videoId)
        {
            return new Uri (string.Format ("{0}{1}/default.jpg", Settings.YouTubeImageUri, videoId));
        }
    }
}
