using System.Windows.Controls;

namespace TubeStar
{
    /// <summary>
    /// The game's text box. The dialogs use only its TextBox members.
    /// </summary>
    public class AudioTextBox : TextBox
    {
    }
}
