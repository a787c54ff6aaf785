// The start: does the host's part for the game's first scene. It builds the start-up scene with
// verifibootstrap and its four panels, runs frames of 1/30 s in real time, prints each change of
// the shown panel, and ends when a scene is loaded, the game asks to quit, or 20 s have passed.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>The start-up scene; url, when given, replaces both version addresses.</summary>
    public static verifibootstrap BuildStartScene(string url)
    {
        var boot = new GameObject("bootstrap").AddComponent<verifibootstrap>();
        boot.connxionInternet = new GameObject("connxionInternet");
        boot.nonconnexion = new GameObject("nonconnexion");
        boot.pasBonneversion = new GameObject("pasBonneversion");
        boot.chargement = new GameObject("chargement");
        boot.levelloadscene = "acceuil";
        if (url != null) boot.url = boot.FutureVersionUrl = url;
        return boot;
    }

    public static string ShownPanel(verifibootstrap boot)
    {
        var panels = new[] { boot.connxionInternet, boot.nonconnexion, boot.pasBonneversion, boot.chargement };
        string shown = string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name));
        return shown == "" ? "none" : shown;
    }

    public static void Main(string[] args)
    {
        verifibootstrap boot = BuildStartScene(args.Length > 0 ? args[0] : null);
        string shown = null;
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < 20)
        {
            Engine.Frame(1 / 30f);
            string now = ShownPanel(boot);
            if (now != shown)
                Console.WriteLine("panel shown: " + (shown = now));
            if (SceneManager.GetActiveScene().name != "")
            {
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " is loaded");
                return;
            }
            if (Application.quitRequested)
            {
                Console.WriteLine("update page opened (" + Application.openedURL + ") and quit asked");
                return;
            }
            Thread.Sleep(33);
        }
        Console.WriteLine("20 s passed");
    }
}
