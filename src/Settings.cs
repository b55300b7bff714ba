using System.Configuration;

namespace TubeStar
{
    /// <summary>
    /// The appSettings of App.config, read at start. An empty value means none.
    /// </summary>
    public static class Settings
    {
        public static string PlayerName { get; set; } = Read ("PlayerName");

        public static string GameJoltLogin { get; set; } = Read ("GameJoltLogin");

        /// <summary>
        /// The mod file of the current language, relative to the program's folder; empty for
        /// English.
        /// </summary>
        public static string Language { get; set; } = Read ("Language");

        public static string GameJoltApiUri { get; set; } = Read ("GameJoltApiUri");

        public static string GameJoltGameId { get; set; } = Read ("GameJoltGameId");

        public static string GameJoltPrivateKey { get; set; } = Read ("GameJoltPrivateKey");

        public static string YouTubeApiUri { get; set; } = Read ("YouTubeApiUri");

        public static string YouTubeImageUri { get; set; } = Read ("YouTubeImageUri");

        public static string YouTubeApiKey { get; set; } = Read ("YouTubeApiKey");

        private static string Read(string key)
        {
            return ConfigurationManager.AppSettings [key] ?? string.Empty;
        }
    }
}
