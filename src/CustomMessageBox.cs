/*
 * Shows a message in a plain WPF message box with one OK button; Error gives the error icon, and
 * any other picture gives the question icon.
 */
using System.Windows;

namespace TubeStar
{
    public enum MessagePicture
    {
        Puzzle,
        Error
    }

    public static class CustomMessageBox
    {
        public static void ShowDialog(string header, string message, MessagePicture picture)
        {
            var image = picture == MessagePicture.Error ? MessageBoxImage.Error : MessageBoxImage.Question;
            MessageBox.Show (message, header, MessageBoxButton.OK, image);
        }
    }
}
