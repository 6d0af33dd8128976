using OnePF;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A newly started game on the example's scene, against a fresh ad server and a store that neither sells nor prices.
public static class Game
{
    public static AdServer server;

    /// <summary>
    /// Static state outlives a test. Each test therefore resets the store and uses a new server,
    /// and tests run one at a time for the same reason.
    /// </summary>
    public static Scene Start()
    {
        OpenIAB.selling = false;
        OpenIAB.prices.Clear();
        server = new AdServer();
        CustomAdsHandlar.jsonUrl = server.jsonUrl;
        return Scene.Build();
    }

    public static void Frames(int count = 5)
    {
        // Each frame advances time by Program.frame.
        for (int i = 0; i < count; i++) MonoBehaviour.RunFrame(Program.frame);
    }

    // What the game logs while it runs.
    public static string Log(System.Action run)
    {
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        // The console is restored even if the run throws. Debug writes to the console, so its
        // lines land in the log.
        try { run(); } finally { System.Console.SetOut(console); }
        return log.ToString();
    }

    public static UILabel Label(string path) => GameObject.Find(path).GetComponent<UILabel>();
}
