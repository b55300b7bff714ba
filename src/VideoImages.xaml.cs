/*
 * A child dialog that searches for up to 10 videos matching a given video, shows their small
 * thumbnails, and returns the id of the one the user clicks. The first search uses the video's
 * name and, if that yields nothing, retries once with its category text. The search address that
 * succeeds stays in a field so that the Prev and Next buttons can request other pages of the same
 * search. Clicking a loaded thumbnail plays an animation, then stores that thumbnail's id and
 * closes the dialog with a true result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Xceed.Wpf.Toolkit;

namespace TubeStar
{
    public partial class VideoImages : ChildWindow
    {
        #region Private Fields

        /// <summary>
        /// The base search address, with no page token; paging appends a token to it afresh each
        /// time.
        /// </summary>
        private Uri _searchUri;
        private string _prevPageToken;
        private string _nextPageToken;

        #endregion Private Fields

        public string YouTubeVideoId { get; private set; }

        public VideoImages(Video video)
        {
            this.InitializeComponent();
            this.Populate(video);
            this.Translate();
        }

        #region Private Methods

        /// <summary>
        /// Both downloads are asynchronous, so the category retry runs inside the first callback.
        /// If the retry also finds nothing, the image slots and buttons are left as they were.
        /// </summary>
        private void Populate(Video video)
        {
            int randomImageCount = 10;
            
            // This is the first search, try the video title
            string searchText = video.Name;
            _searchUri = YouTubeAPI.GetRandomImages(searchText, randomImageCount);

            WebClientHelpers.Download<YouTubeSearchResponse>(_searchUri, response =>
            {
                if (response != null && response.Entries != null && response.Entries.Count > 0)
                {
                    List<string> ids = response.Entries.ConvertAll(e => e.Id.VideoId);
                    this.PopulateImages(response.PreviousPageToken, response.NextPageToken, ids);
                }
                else
                {
                    // Title search found nothing, try the category
                    searchText = VideoCategoryHelpers.GetString(video.Category);

                    // Overwritten here so that later paging works from the category search rather
                    // than the empty title search.
                    _searchUri = YouTubeAPI.GetRandomImages(searchText, randomImageCount);

                    WebClientHelpers.Download<YouTubeSearchResponse>(_searchUri, r =>
                    {
                        if (r != null && r.Entries != null && r.Entries.Count > 0)
                        {
                            List<string> ids = r.Entries.ConvertAll(e => e.Id.VideoId);
                            this.PopulateImages(r.PreviousPageToken, r.NextPageToken, ids);
                        }
                    });
                }
            });
        }

        private void PopulateFromToken(Uri uri, string pageToken)
        {
            // The token is added to the base address rather than to the previous page's address,
            // so tokens never pile up across repeated paging.
            Uri newUri = new Uri(string.Format("{0}&pageToken={1}", uri.AbsoluteUri, pageToken));

            WebClientHelpers.Download<YouTubeSearchResponse>(newUri, response =>
            {
                if (response != null && response.Entries != null && response.Entries.Count > 0)
                {
                    List<string> ids = response.Entries.ConvertAll(e => e.Id.VideoId);
                    this.PopulateImages(response.PreviousPageToken, response.NextPageToken, ids);
                }
            });
        }

        /// <summary>
        /// The page tokens are saved and the buttons enabled only when a token is non-empty, so the
        /// click handlers can page only where the last response offered a page.
        /// </summary>
        private void PopulateImages(string prevPageToken, string nextPageToken, List<string> videoIds)
        {
            _prevPageToken = prevPageToken;
            _nextPageToken = nextPageToken;

            this.btnPrev.IsEnabled = !string.IsNullOrEmpty(prevPageToken);
            this.btnNext.IsEnabled = !string.IsNullOrEmpty(nextPageToken);

            for (int i = 0; i < videoIds.Count; i++)
            {
                string id = videoIds[i];
                Uri imgUri = YouTubeAPI.GetSmallPhotoUri(id);

                // Offset by one: the panel's first child is skipped, so result i fills child i+1.
                // Slots past the result count keep their earlier image and tag.
                Image img = this.imgPanel.Children[i + 1] as Image;
                WebClientHelpers.DownloadImage(imgUri, result =>
                    {
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = result;
                        bi.EndInit();
                        img.Source = bi;
                        // The tag is set only once the thumbnail has loaded. Until then, a click
                        // on this slot selects nothing, because the click handler ignores a null
                        // tag.
                        img.Tag = id;
                    });
            }
        }

        private void Translate()
        {
            this.Caption = Languages.Translate(EnglishStrings.Image);
            this.btnCancel.Content = Languages.Translate(EnglishStrings.Cancel);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void YT_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.youtube.com");
        }

        /// <summary>
        /// The selection is taken inside the animation's callback, so the dialog closes only after
        /// the animation has been handed off to run.
        /// </summary>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                UIHelpers.PlayAnimation(img, () =>
                    {
                        if (img.Tag != null)
                        {
                            this.YouTubeVideoId = img.Tag.ToString();
                            DialogResult = true;
                        }
                    });
            }
        }

        #endregion Private Methods

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_nextPageToken))
                this.PopulateFromToken(_searchUri, _nextPageToken);
        }

        private void Prev_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_prevPageToken))
                this.PopulateFromToken(_searchUri, _prevPageToken);
        }
    }
}
