// Stand-in for the Extended WPF Toolkit's ChildWindow, which no registry here serves: only the
// members that the game's dialogs call. DialogHelper shows it inside a modal Window.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition ("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public enum WindowStartupLocation
    {
        Center,
        Manual
    }

    public class ChildWindow : ContentControl
    {
        private bool? _dialogResult;

        public ChildWindow()
        {
            Loaded += (sender, e) => {
                if (FocusedElement != null) {
                    FocusedElement.Focus ();
                }
            };
        }

        public event EventHandler Closed;

        public string Caption { get; set; }

        public IInputElement FocusedElement { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; }

        /// <summary>
        /// Setting it closes the dialog.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set {
                _dialogResult = value;
                if (Closed != null) {
                    Closed (this, EventArgs.Empty);
                }
            }
        }
    }
}
