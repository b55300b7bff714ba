/*
 * Uploads a serialized translation under a key made from the user's name and language. The name is
 * filled from PlayerName, then replaced and locked when a GameJoltLogin is set. OK checks that
 * both fields are filled and disables itself during the post. It closes the dialog on success, or
 * shows an error and re-enables itself so the user can retry.
 */
using System;
using System.Windows;
using Xceed.Wpf.Toolkit;

namespace TubeStar
{
    public partial class ModUploadDialog : ChildWindow
    {
        private string _xml;

        public ModUploadDialog(string xml)
        {
            InitializeComponent();
            _xml = xml;
            Translate ();
            FocusedElement = txtName;
            if (!string.IsNullOrEmpty (Settings.PlayerName)) {
                txtName.Text = Settings.PlayerName;
            }
            // This runs after the PlayerName check, so a login takes precedence and cannot be
            // edited.
            if (!string.IsNullOrEmpty (Settings.GameJoltLogin)) {
                txtName.Text = Settings.GameJoltLogin;
                txtName.IsEnabled = false;
            }
        }

        private void Translate()
        {
            Caption = Languages.Translate (EnglishStrings.UploadMod);
            lblName.Text = Languages.Translate (EnglishStrings.YourName) + ":";
            lblLanguage.Text = Languages.Translate (EnglishStrings.Language) + ":";
            btnOk.Content = Languages.Translate (EnglishStrings.Ok);
            btnCancel.Content = Languages.Translate (EnglishStrings.Cancel);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty (txtName.Text)) {
                CustomMessageBox.ShowDialog (Languages.Translate (EnglishStrings.MissingValueHeader), Languages.Translate (EnglishStrings.MissingName), MessagePicture.Puzzle);
                return;
            }
            if (string.IsNullOrEmpty (txtLanguage.Text)) {
                CustomMessageBox.ShowDialog (Languages.Translate (EnglishStrings.MissingValueHeader), Languages.Translate (EnglishStrings.MissingLanguage), MessagePicture.Puzzle);
                return;
            }
            btnOk.IsEnabled = false;
            // A name of Ann with a language of French gives the key Ann-French.
            string key = string.Format ("{0}-{1}", txtName.Text, txtLanguage.Text);
            try {
                // The XML is posted as the form field data, and the returned SetDataResult is not
                // used.
                WebClientHelpers.DownloadPostData<SetDataResult> (DataStoreManager.GetSetDataUri(key).AbsoluteUri, "data", _xml);
                DialogResult = true;
			} catch (Exception) {
                CustomMessageBox.ShowDialog (Languages.Translate (EnglishStrings.UnhandledError), Languages.Translate (EnglishStrings.UploadFailed), MessagePicture.Error);
                btnOk.IsEnabled = true;
                return;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
