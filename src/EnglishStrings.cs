/*
 * Lists the game's translatable strings. Each value's Description is the English text that
 * Languages.Translate falls back on, and a mod's elements are matched to these values by name.
 */
using System.ComponentModel;

namespace TubeStar
{
    /// <summary>
    /// The game's strings, each with its English text. A mod translates them.
    /// </summary>
    public enum EnglishStrings
    {
        /// <summary>
        /// Renaming a value breaks existing mods, since Languages.ReadLanguage matches element
        /// names to value names and skips any element it can't parse.
        /// </summary>
        [Description ("Edit mod")]
        EditMod,
        [Description ("Cancel")]
        Cancel,
        [Description ("Save")]
        Save,
        [Description ("ID")]
        ID,
        [Description ("English")]
        English,
        [Description ("Translation")]
        Translation,
        [Description ("Type the translation of each string. Move between strings with < and > or the arrow keys.")]
        EditModTips,
        [Description ("Upload mod")]
        UploadMod,
        [Description ("Your name")]
        YourName,
        [Description ("Language")]
        Language,
        [Description ("OK")]
        Ok,
        [Description ("Missing value")]
        MissingValueHeader,
        [Description ("Please enter your name.")]
        MissingName,
        [Description ("Please enter the language.")]
        MissingLanguage,
        [Description ("Error")]
        UnhandledError,
        [Description ("The upload failed.")]
        UploadFailed,
        [Description ("Image")]
        Image
    }
}
