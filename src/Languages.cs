using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;

namespace TubeStar
{
    /// <summary>
    /// Reads and writes mods, and translates the game's strings. A mod is XML: a root element with
    /// one child a string, named after its EnglishStrings value and holding the translation.
    /// </summary>
    public static class Languages
    {
        private static string _languageFile;
        private static Dictionary<EnglishStrings, string> _language;

        public static Dictionary<EnglishStrings, string> ReadLanguage(string file)
        {
            var translation = new Dictionary<EnglishStrings, string> ();
            foreach (var element in XElement.Load (file).Elements ()) {
                EnglishStrings english;
                // Elements that name no string are skipped.
                if (Enum.TryParse (element.Name.LocalName, out english)) {
                    translation [english] = element.Value;
                }
            }
            return translation;
        }

        public static string SerializeTranslation(Dictionary<EnglishStrings, string> translation)
        {
            var root = new XElement ("Mod");
            foreach (var pair in translation) {
                root.Add (new XElement (pair.Key.ToString (), pair.Value));
            }
            return root.ToString ();
        }

        /// <summary>
        /// The text of the current language, else the English text.
        /// </summary>
        public static string Translate(EnglishStrings english)
        {
            // The mod is read once, and again only when the Language setting changes.
            if (_language == null || _languageFile != Settings.Language) {
                _languageFile = Settings.Language;
                _language = string.IsNullOrEmpty (_languageFile) ? new Dictionary<EnglishStrings, string> () : ReadLanguage (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, _languageFile));
            }
            string text;
            if (_language.TryGetValue (english, out text) && !string.IsNullOrEmpty (text)) {
                return text;
            }
            return EnumHelpers.GetAttribute<DescriptionAttribute> (english).Description;
        }
    }
}
