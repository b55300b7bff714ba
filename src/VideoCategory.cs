/*
 * Lists YouTube categories with their names on YouTube, read by GetString from the Description
 * attribute; App parses a category from its value name, ignoring case.
 */
using System.ComponentModel;

namespace TubeStar
{
    /// <summary>
    /// Some of YouTube's video categories, each with its name on YouTube.
    /// </summary>
    public enum VideoCategory
    {
        [Description ("Film & Animation")]
        FilmAndAnimation,
        [Description ("Music")]
        Music,
        [Description ("Gaming")]
        Gaming,
        [Description ("Comedy")]
        Comedy,
        [Description ("Entertainment")]
        Entertainment,
        [Description ("Education")]
        Education
    }

    public static class VideoCategoryHelpers
    {
        public static string GetString(VideoCategory category)
        {
            // A value without a Description makes GetAttribute return null, and this line then
            // throws.
            return EnumHelpers.GetAttribute<DescriptionAttribute> (category).Description;
        }
    }
}
