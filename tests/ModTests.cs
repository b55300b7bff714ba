/*
 * Tests that mods read and write back through Languages, and that Translate uses the mod's text
 * but falls back to English. They also check that each string not marked with CommentAttribute has
 * English text.
 */
using System;
using System.ComponentModel;
using System.IO;
using TubeStar;
using Xunit;

public class ModTests
{
    [Fact]
    public void SavedModReadsBackWithItsChanges()
    {
        var file = Path.GetTempFileName ();
        File.WriteAllText (file, "<Mod><Cancel>Annuler</Cancel><NoSuchString>x</NoSuchString></Mod>");
        var translation = Languages.ReadLanguage (file);
        // ReadLanguage skips the NoSuchString element, so only Cancel is read.
        Assert.Equal ("Annuler", Assert.Single (translation).Value);

        translation [EnglishStrings.Cancel] = "Abandonner";
        // Cancel now holds the edit and Save is new, so the rewritten file must carry both strings
        // to compare equal.
        translation [EnglishStrings.Save] = "Enregistrer";
        File.WriteAllText (file, Languages.SerializeTranslation (translation));
        Assert.Equal (translation, Languages.ReadLanguage (file));
    }

    [Fact]
    public void TranslateGivesTheModsTextElseEnglish()
    {
        // The Language setting is relative to the program's folder: here tests/bin/Debug/net10.0.
        Settings.Language = Path.Combine ("..", "..", "..", "..", "src", "Mods", "French.xml");
        // The French mod translates Cancel but not Image, so Image comes back in English.
        Assert.Equal ("Annuler", Languages.Translate (EnglishStrings.Cancel));
        Assert.Equal ("Image", Languages.Translate (EnglishStrings.Image));

        // The editor saves strings left empty; they show in English.
        var file = Path.GetTempFileName ();
        File.WriteAllText (file, "<Mod><Cancel /></Mod>");
        // Translate caches by file name, so changing the setting makes it read this file.
        Settings.Language = file;
        Assert.Equal ("Cancel", Languages.Translate (EnglishStrings.Cancel));

        // An empty Language means English, and no file is read.
        Settings.Language = string.Empty;
        Assert.Equal ("Edit mod", Languages.Translate (EnglishStrings.EditMod));
    }

    [Fact]
    public void EveryEditedStringHasEnglishText()
    {
        foreach (EnglishStrings english in Enum.GetValues (typeof(EnglishStrings))) {
            if (!EnumHelpers.HasAttribute<CommentAttribute> (english)) {
                Assert.False (string.IsNullOrEmpty (EnumHelpers.GetAttribute<DescriptionAttribute> (english).Description));
            }
        }
    }
}
