using System;

namespace TubeStar
{
    public static class EnumHelpers
    {
        public static bool HasAttribute<T>(Enum value) where T : Attribute
        {
            return GetAttribute<T> (value) != null;
        }

        /// <summary>
        /// The attribute T on the field of that enum value, or null.
        /// </summary>
        public static T GetAttribute<T>(Enum value) where T : Attribute
        {
            var field = value.GetType ().GetField (value.ToString ());
            return (T)Attribute.GetCustomAttribute (field, typeof(T));
        }
    }
}
