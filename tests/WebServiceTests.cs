/*
 * Starts the web-service stub on a free loopback port for each test and points the game's settings
 * at it. The tests then drive the game's upload, search, paging and thumbnail calls through
 * WebClientHelpers. The settings are static, so the constructor resets them for each test,
 * including the private key that one test changes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TubeStar;
using WebServices;
using Xunit;

public class WebServiceTests : IDisposable
{
    private const string Xml = "<Mod><Cancel>Annuler</Cancel></Mod>";
    private readonly Server _server;
    private readonly string _address;

    public WebServiceTests()
    {
        // Port 0 makes the system pick a free port. That listener is stopped at once so the stub
        // can take the port.
        var port = new TcpListener (IPAddress.Loopback, 0);
        port.Start ();
        _address = string.Format ("http://127.0.0.1:{0}/", ((IPEndPoint)port.LocalEndpoint).Port);
        port.Stop ();
        // The stub and the game share the key secret, so calls that the game signs pass the stub's
        // check.
        _server = Server.Start (_address, "secret");
        Settings.GameJoltApiUri = _address + "api/game/v1_2/";
        Settings.GameJoltGameId = "1";
        Settings.GameJoltPrivateKey = "secret";
        Settings.YouTubeApiUri = _address + "youtube/v3/";
        Settings.YouTubeImageUri = _address + "vi/";
    }

    public void Dispose()
    {
        _server.Stop ();
    }

    [Fact]
    public void UploadStoresTheModUnderNameAndLanguage()
    {
        var result = WebClientHelpers.DownloadPostData<SetDataResult> (DataStoreManager.GetSetDataUri ("Player-French").AbsoluteUri, "data", Xml);
        Assert.True (result.Response.Success);
        Assert.Equal (Xml, _server.DataStore ["Player-French"]);
    }

    [Fact]
    public void UploadSignedWithAnotherKeyIsRefused()
    {
        Settings.GameJoltPrivateKey = "another";
        // The stub answers a bad signature with status 400, so WebClient throws a WebException and
        // nothing is stored.
        Assert.Throws<WebException> (() => WebClientHelpers.DownloadPostData<SetDataResult> (DataStoreManager.GetSetDataUri ("Player-French").AbsoluteUri, "data", Xml));
        Assert.Empty (_server.DataStore);
    }

    [Fact]
    public void SearchPagesThroughItsTokens()
    {
        // game matches three titles, since Gaming lacks it. The first page of two gives next token
        // 2, and the second page holds the third video with previous token 0.
        var uri = YouTubeAPI.GetRandomImages ("game", 2);
        var first = Wait<YouTubeSearchResponse> (callback => WebClientHelpers.Download (uri, callback));
        Assert.Equal (2, first.Entries.Count);
        Assert.Null (first.PreviousPageToken);

        // As VideoImages pages: the token appended to the first search.
        var next = new Uri (string.Format ("{0}&pageToken={1}", uri.AbsoluteUri, first.NextPageToken));
        var second = Wait<YouTubeSearchResponse> (callback => WebClientHelpers.Download (next, callback));
        Assert.NotEmpty (second.Entries);
        Assert.DoesNotContain (second.Entries [0].Id.VideoId, first.Entries.ConvertAll (e => e.Id.VideoId));
        Assert.False (string.IsNullOrEmpty (second.PreviousPageToken));

        var image = Wait<Stream> (callback => WebClientHelpers.DownloadImage (YouTubeAPI.GetSmallPhotoUri (second.Entries [0].Id.VideoId), callback));
        Assert.True (image.Length > 0);
    }

    [Fact]
    public void UnmatchedTitleLeavesTheCategoryToSearch()
    {
        var title = Wait<YouTubeSearchResponse> (callback => WebClientHelpers.Download (YouTubeAPI.GetRandomImages ("Zyxw", 10), callback));
        Assert.Empty (title.Entries);
        // The category's YouTube name, Gaming, matches only the title Gaming news of the week.
        var category = Wait<YouTubeSearchResponse> (callback => WebClientHelpers.Download (YouTubeAPI.GetRandomImages (VideoCategoryHelpers.GetString (VideoCategory.Gaming), 10), callback));
        Assert.NotEmpty (category.Entries);

        // A failed search calls back with null, which VideoImages takes as no result.
        Assert.Null (Wait<YouTubeSearchResponse> (callback => WebClientHelpers.Download (new Uri (_address + "missing"), callback)));
    }

    /// <summary>
    /// Turns a download that calls back into a blocking call: the callback completes the task, and
    /// a wait of more than ten seconds fails the test. A download that never calls back, such as a
    /// failed DownloadImage, fails the test here.
    /// </summary>
    private static T Wait<T>(Action<Action<T>> download)
    {
        var done = new TaskCompletionSource<T> ();
        download (done.SetResult);
        Assert.True (done.Task.Wait (TimeSpan.FromSeconds (10)));
        return done.Task.Result;
    }
}
