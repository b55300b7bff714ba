using System;

namespace TubeStar
{
    /// <summary>
    /// Marks an EnglishStrings value that is not translated, so EditModDialog leaves it out.
    /// </summary>
    [AttributeUsage (AttributeTargets.Field)]
    public class CommentAttribute : Attribute
    {
    }
}
