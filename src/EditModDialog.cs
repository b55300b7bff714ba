/*
 * Edits a language translation one entry at a time. It loads a dictionary from the given file and
 * builds an ordered list of every EnglishStrings value that has no CommentAttribute. For each
 * entry it shows the enum name, its English description and the current translation. Moving
 * between entries, with the buttons or the Left/Right keys, first writes the text box back into
 * the dictionary and wraps at both ends. Save writes the whole dictionary to a chosen XML file,
 * and Upload passes the same XML to ModUploadDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using Xceed.Wpf.Toolkit;
using Microsoft.Win32;
using System.Windows.Input;
using System.ComponentModel;

namespace TubeStar
{
    public partial class EditModDialog : ChildWindow
    {
        /// <summary>
        /// Position in _englishIndexList of the entry on screen, starting at 0 and kept within
        /// 0..Count-1 by the wrap checks.
        /// </summary>
        private int _index;
        /// <summary>
        /// Entries missing from the loaded file show as empty and are added once SaveCurrent runs
        /// for them.
        /// </summary>
        private Dictionary<EnglishStrings, string> _translation;
        /// <summary>
        /// The order follows Enum.GetValues, which sorts by underlying value, and this order drives
        /// the navigation.
        /// </summary>
        private List<EnglishStrings> _englishIndexList;

        public EditModDialog(string file)
        {
            InitializeComponent ();
            _translation = Languages.ReadLanguage (file);
            Translate ();
            _englishIndexList = new List<EnglishStrings>();
            foreach (EnglishStrings item in Enum.GetValues(typeof(EnglishStrings))) {
                if (!EnumHelpers.HasAttribute<CommentAttribute>(item)) {
                    _englishIndexList.Add (item);
                }
            }
            // Populate indexes the list at _index, so the list needs at least one entry here.
            Populate ();
        }

        private void Translate()
        {
            Caption = Languages.Translate (EnglishStrings.EditMod);
            btnCancel.Content = Languages.Translate (EnglishStrings.Cancel);
            btnOk.Content = Languages.Translate (EnglishStrings.Save);
            lblId.Text = Languages.Translate (EnglishStrings.ID)+ ":";
            lblEnglish.Text = Languages.Translate (EnglishStrings.English) + ":";
            lblTranslation.Text = Languages.Translate (EnglishStrings.Translation) + ":";
            txtTips.Text = Languages.Translate (EnglishStrings.EditModTips);
        }

        private void Populate()
        {
            var english = _englishIndexList [_index];
            txtId.Text = english.ToString ();
            txtEnglish.Text = EnumHelpers.GetAttribute<DescriptionAttribute> (english).Description;
            txtTranslation.Text = _translation.ContainsKey (english) ? _translation [english] : string.Empty;
            // Focusing and selecting all means typing replaces the whole existing translation.
            Keyboard.Focus (txtTranslation);
            txtTranslation.SelectAll();
            // Shown 1-based: index 0 reads "1 / count".
            lblPosition.Text = string.Format ("{0} / {1}", _index + 1, _englishIndexList.Count);
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            DoPrevious ();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            DoNext ();
        }

        private void DoNext()
        {
            // Saving must happen before _index changes, or the text would be stored under the next
            // entry's key.
            SaveCurrent ();
            _index++;
            // Wraps past the end, so with 5 entries, Next from index 4 goes to 5 and resets to 0.
            if (_index > _englishIndexList.Count - 1) {
                _index = 0;
            }
            Populate ();
        }

        private void DoPrevious()
        {
            SaveCurrent ();
            _index--;
            // Previous on the first entry jumps to the last.
            if (_index < 0) {
                _index = _englishIndexList.Count - 1;
            }
            Populate ();
        }

        private void SaveCurrent()
        {
            var english = _englishIndexList [_index];
            // Stores the text even when it is empty, so an entry the user visited gets an empty
            // value.
            _translation[english] = txtTranslation.Text;
        }

        private void UploadButton_Click(object sender, RoutedEventArgs e)
        {
            // Includes the edit currently in the text box, which has not been saved by navigation.
            SaveCurrent ();
            var xml = Languages.SerializeTranslation (_translation);
            var dialog = new ModUploadDialog (xml);
            DialogHelper.ShowDialog (dialog);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            SaveCurrent ();
            var xml = Languages.SerializeTranslation (_translation);
            var dialog = new SaveFileDialog ();
            dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Mods";
            dialog.DefaultExt = ".xml";
            dialog.Filter = "XML Files (*.xml)|*.xml";
            if (dialog.ShowDialog () == true) {
                File.WriteAllText (dialog.FileName , xml);
                // The dialog closes only when a file was chosen, so cancelling the file picker
                // leaves the editor open.
                DialogResult = true;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void ChildWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left) {
                DoPrevious ();
                // Marking the key handled stops other handlers along the route from also acting on
                // the arrow.
                e.Handled = true;
                return;
            }
            if (e.Key == Key.Right) {
                DoNext ();
                e.Handled = true;
                return;
            }
        }
    }
}
