using System;
using System.Windows;

namespace TubeStar
{
    /// <summary>
    /// Game.exe &lt;mod file&gt; edits that mod; Game.exe &lt;category&gt; &lt;video title&gt; picks a
    /// thumbnail for that video and shows its id.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length == 1) {
                DialogHelper.ShowDialog (new EditModDialog (e.Args [0]));
            } else if (e.Args.Length == 2) {
                var video = new Video ();
                video.Category = (VideoCategory)Enum.Parse (typeof(VideoCategory), e.Args [0], true);
                video.Name = e.Args [1];
                var dialog = new VideoImages (video);
                if (DialogHelper.ShowDialog (dialog) == true) {
                    CustomMessageBox.ShowDialog (Languages.Translate (EnglishStrings.Image), dialog.YouTubeVideoId, MessagePicture.Puzzle);
                }
            }
            Shutdown ();
        }
    }
}
