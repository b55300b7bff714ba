/*
 * Maps the JSON of a YouTube search: the items, each with its video id, and the tokens of the
 * previous and next pages.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TubeStar
{
    /// <summary>
    /// The answer of a YouTube Data API search.
    /// </summary>
    public class YouTubeSearchResponse
    {
        [JsonProperty ("items")]
        public List<YouTubeSearchEntry> Entries { get; set; }

        [JsonProperty ("prevPageToken")]
        public string PreviousPageToken { get; set; }

        /// <summary>
        /// No JsonProperty is needed here: Json.NET matches nextPageToken to this name ignoring
        /// case, as it does for Id and VideoId.
        /// </summary>
        public string NextPageToken { get; set; }
    }

    public class YouTubeSearchEntry
    {
        public YouTubeSearchId Id { get; set; }
    }

    public class YouTubeSearchId
    {
        public string VideoId { get; set; }
    }
}
