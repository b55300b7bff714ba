/*
 * Holds a video's title and category, which App fills from the command line before the thumbnail
 * search.
 */
namespace TubeStar
{
    public class Video
    {
        public string Name { get; set; }

        public VideoCategory Category { get; set; }
    }
}
