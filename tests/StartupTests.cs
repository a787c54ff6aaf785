/*
 * Runs the start scene built by Program.BuildStartScene against a local HTTP server that returns a
 * fixed version text, or against a port where nothing listens. Each outcome is read from the panel
 * reported by Program.ShownPanel, the active scene, Application.quitRequested and
 * Application.openedURL. The check waits on real network I/O, so the tests step frames with
 * FramesUntil, which stops when the condition holds or after 15 s of real time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class StartupTests : SceneTest
{
    static int FreePort()
    {
        // Binding port 0 lets the system choose a free loopback port, which is read back and
        // released for the server to take.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>A version server on 127.0.0.1 that answers every request with the same text.</summary>
    static HttpListener Serve(string answer, out string url)
    {
        int port = FreePort();
        url = "http://127.0.0.1:" + port + "/v.txt";
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        // The loop answers every request with the same UTF-8 body while the listener is listening.
        // Disposing the listener at the end of the using block stops it.
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx = await listener.GetContextAsync();
                byte[] body = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        });
        return listener;
    }

    [Fact]
    public void VersionCheckLoadsTheGameOnTheRightVersion()
    {
        string url;
        using (Serve("v5-1", out url))
        {
            verifibootstrap boot = Program.BuildStartScene(url);
            // Two seconds into frames of 1/30 s, the connecting panel is still shown. The test
            // then waits for any scene and expects acceuil with the loading object active.
            Frames(60, 1 / 30f);
            Assert.Equal("connxionInternet", Program.ShownPanel(boot));
            FramesUntil(() => Scene != "");
            Assert.Equal("acceuil", Scene);
            Assert.True(boot.chargement.activeSelf);
            Assert.False(Application.quitRequested);
        }
    }

    [Fact]
    public void VersionCheckAsksForTheUpdateOnAnOldVersion()
    {
        string url;
        using (Serve("v4", out url))
        {
            verifibootstrap boot = Program.BuildStartScene(url);
            // An older version ends in a quit request, the wrong-version panel, the update page
            // opened and compteincrement raised, with no scene loaded.
            FramesUntil(() => Application.quitRequested);
            Assert.True(Application.quitRequested);
            Assert.Equal("pasBonneversion", Program.ShownPanel(boot));
            Assert.Equal("http://updates.example/FPShoot/update.html", Application.openedURL);
            Assert.True(PlayerPrefs.GetInt("compteincrement") > 0);
            Assert.Equal("", Scene);
        }
    }

    [Fact]
    public void VersionCheckShowsNoConnectionWhenNothingAnswers()
    {
        // Nothing listens on a port that was just free, so the request fails. The test waits for
        // the connecting panel to hide and then expects the no-connection panel with no quit.
        verifibootstrap boot = Program.BuildStartScene("http://127.0.0.1:" + FreePort() + "/v.txt");
        FramesUntil(() => !boot.connxionInternet.activeSelf);
        Assert.Equal("nonconnexion", Program.ShownPanel(boot));
        Assert.False(Application.quitRequested);
    }
}
