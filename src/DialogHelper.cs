using System.Windows;
using Xceed.Wpf.Toolkit;

namespace TubeStar
{
    public static class DialogHelper
    {
        /// <summary>
        /// Shows the dialog in a modal window until it sets its DialogResult, and returns that.
        /// </summary>
        public static bool? ShowDialog(ChildWindow dialog)
        {
            var window = new Window ();
            window.Title = dialog.Caption;
            window.Content = dialog;
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            dialog.Closed += (sender, e) => window.DialogResult = dialog.DialogResult;
            return window.ShowDialog ();
        }
    }
}
