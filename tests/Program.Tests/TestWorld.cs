using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh world: an empty scene, no singletons or listeners, its own data folder.
/// </summary>
public static class TestWorld
{
    public static string DataPath { get; private set; }

    public static void Reset()
    {
        // Disabled first, as an unloaded scene is, so components leave the static lists they joined.
        foreach (var root in UnityEngine.Player._Roots.ToArray())
        {
            root.SetActive(false);
        }
        UnityEngine.Player.ResetWorld();
        foreach (var type in typeof(GameManager).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition || type.Namespace == "UnityEngine" || (type.Namespace ?? "").StartsWith("UnityEngine."))
            {
                continue;
            }
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var name in new[] { "_Instance", "m_Instance" })
                {
                    var field = t.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    if (field != null && !field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, null);
                    }
                }
            }
        }
        LocalDataManager.RefuseSave = false;
        // The ad networks not created and with fill, no remote ad config, express feeds not free.
        foreach (var net in new[] { typeof(AdmobAdMgr), typeof(TTAdsMgr), typeof(GDTAdsMgr), typeof(UnityAdMgr), typeof(VungleAdMgr), typeof(TanvADManager) })
        {
            net.GetField("Fill").SetValue(null, true);
            net.GetField("_Inited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }
        typeof(EVVANOR.AdRandomCtr).TypeInitializer.Invoke(null, null);
        AdPlayManager.IsExpressFeedFree = false;
        ((System.Collections.IDictionary)typeof(EventCentre).GetField("_Listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        if (DataPath != null && Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
        DataPath = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
    }

    /// <summary>
    /// Starts the game as the host does (a camera and the GameManager object, then frames), with the
    /// time sources pointed at the given urls.
    /// </summary>
    public static void StartGame(params TimeHelp.TimeSyncInfo[] urls)
    {
        typeof(TimeHelp).GetField("timeSyncUrls", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TimeHelp.Instance, urls);
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        Frames(10);
    }

    /// <summary>
    /// The path of a save file under the test's data folder.
    /// </summary>
    public static string LocalFile(string name)
    {
        return Path.Combine(DataPath, LocalDataManager.FolderName, name);
    }

    public static void Frames(int count, float deltaTime = 1f / 30)
    {
        for (int i = 0; i < count; i++)
        {
            UnityEngine.Player.RunFrame(deltaTime);
        }
    }

    /// <summary>
    /// Runs the action with the device's language (LANG) set to the given one.
    /// </summary>
    public static void Lang(string lang, Action action)
    {
        var old = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", lang);
        try
        {
            action();
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", old);
        }
    }

    /// <summary>
    /// Runs the action and returns what it wrote to standard output (the stand-ins log there).
    /// </summary>
    public static string Output(Action action)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    /// <summary>
    /// A loopback HTTP server on a free port answering every request with Body until disposed.
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        public readonly string Url;
        public volatile string Body;
        public int Served;

        public Server(string body)
        {
            Body = body;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _Listener.Prefixes.Add(Url);
            _Listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    var context = _Listener.GetContext();
                    var bytes = Encoding.UTF8.GetBytes(Body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    Interlocked.Increment(ref Served);
                }
            }
            catch (Exception)
            {
                // Closed.
            }
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }
}
