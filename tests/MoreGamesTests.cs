/*
 * Checks the more games list. Each test feeds the scene a JSON app list built by App and Show. It
 * then reads each entry's texts, icon and install button by object name, along with the saved app
 * state and coins. Icons come from a file written by IconFile or from a local HTTP server. Cached
 * gives the path where a loaded icon is expected to be stored, so a second Show after Engine.Reset
 * can show that icons are read back from there.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoreGamesTests : EngineTest
{
    /// <summary>
    /// Every app pays 40 gold, and its store url ends in the package name that the tests compare
    /// against.
    /// </summary>
    static string App(string package, string icon)
    {
        return "{\"id\":1,\"appId\":\"a\",\"packageName\":\"" + package + "\",\"description\":\"About " + package + "\",\"icon\":\"" + icon
            + "\",\"name\":\"Name " + package + "\",\"url\":\"http://store.example/" + package + "\",\"displayApp\":\"y\",\"zorder\":1,\"gold\":40}";
    }

    static void Show(params string[] apps)
    {
        Scenes.MoreGames("{\"_embedded\":{\"apps\":[" + string.Join(",", apps) + "]}}");
        Engine.Frame();
    }

    static string IconFile(byte[] bytes)
    {
        var path = Path.Combine(Application.persistentDataPath, "icon.png");
        File.WriteAllBytes(path, bytes);
        return "file://" + path;
    }

    /// <summary>
    /// Base64 of the UTF-8 url with '/' turned into '_', placed in the per-test data folder.
    /// </summary>
    static string Cached(string url)
    {
        return Path.Combine(Application.persistentDataPath, Convert.ToBase64String(Encoding.UTF8.GetBytes(url)).Replace('/', '_'));
    }

    static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    [Fact]
    public void EntriesShowTheirAppAndTheIconsComeFromTheCacheAtTheNextStart()
    {
        var fileIcon = IconFile(new byte[] { 1, 2, 3 });
        // Binding port 0 gets a free port from the system; stopping the listener lets HttpListener
        // take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var webIcon = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/icon.png";
        free.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(webIcon.Replace("icon.png", ""));
        server.Start();
        // Answers one request with the bytes 4 and 5, then closes the response.
        server.GetContextAsync().ContinueWith(request =>
        {
            request.Result.Response.OutputStream.Write(new byte[] { 4, 5 });
            request.Result.Response.Close();
        });
        var apps = new[] { App("one", fileIcon), App("two", webIcon), App("three", "file:///nowhere/icon.png") };
        Show(apps);
        server.Stop();
        Assert.Equal("Name one", Text("one Title"));
        Assert.Equal("About one", Text("one Description"));
        Assert.Equal("+40", Text("one Price"));
        Assert.Equal("Install", Text("one Button"));
        Assert.Equal(new byte[] { 1, 2, 3 }, Find<GameElement>("one").Icon.texture.bytes);
        Assert.Equal(new byte[] { 4, 5 }, Find<GameElement>("two").Icon.texture.bytes);
        // The app whose icon cannot be loaded gets no entry and leaves no cached file.
        Assert.Null(GameObject.Find("three"));
        Assert.True(File.Exists(Cached(fileIcon)));
        Assert.False(File.Exists(Cached("file:///nowhere/icon.png")));

        // With the source file deleted and the server stopped, the second showing can only take
        // both icons from the cache.
        File.Delete(fileIcon.Substring("file://".Length));
        Engine.Reset();
        Show(apps);
        Assert.Equal(new byte[] { 1, 2, 3 }, Find<GameElement>("one").Icon.texture.bytes);
        Assert.Equal(new byte[] { 4, 5 }, Find<GameElement>("two").Icon.texture.bytes);
    }

    [Fact]
    public void AnAppPaysItsGoldOnceAfterItIsInstalled()
    {
        var app = App("one", IconFile(new byte[] { 1 }));
        Show(app);
        Program.Run("click one OnOpenButtonClick");
        Assert.Equal("http://store.example/one", Application.openedURL);
        Assert.Equal(AppInstallSate.Installing, DataManager.GetAppState("one"));
        // focus re-reads install states. Until the package is installed, the button reads
        // Installing, and another click only reopens the store without paying.
        Program.Run("focus");
        Assert.Equal("Installing", Text("one Button"));
        Application.openedURL = null;
        Program.Run("click one OnOpenButtonClick");
        Assert.Equal("http://store.example/one", Application.openedURL);
        Assert.Equal(10, DataManager.GetCoin());

        Program.Run("install one");
        Program.Run("focus");
        Assert.Equal("Claim", Text("one Button"));
        Assert.Equal("claim", Find<GameElement>("one").installButton.targetGraphic.GetComponent<Image>().sprite.name);
        Program.Run("click one OnOpenButtonClick");
        // The 10 starting coins plus 40 gold make 50; the entry disappears and the state becomes
        // Removed.
        Assert.Equal(50, DataManager.GetCoin());
        Assert.Null(GameObject.Find("one"));
        Assert.Equal(AppInstallSate.Removed, DataManager.GetAppState("one"));

        Engine.Reset();
        Show(app);
        Assert.Equal("Removed", Text("one Button"));
        // After a restart, a removed app pays nothing again.
        Program.Run("click one OnOpenButtonClick");
        Assert.Equal(50, DataManager.GetCoin());
    }

    [Fact]
    public void AnAppInstalledAtItsFirstShowingCanBeClaimedAtOnce()
    {
        // A package already installed when first shown goes straight to Claim, while its saved
        // state is still Installing.
        AndroidJavaObject.installedPackages.Add("one");
        Show(App("one", IconFile(new byte[] { 1 })));
        Assert.Equal("Claim", Text("one Button"));
        Assert.Equal(AppInstallSate.Installing, DataManager.GetAppState("one"));
    }
}
