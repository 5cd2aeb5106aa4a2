using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The scenes and the engine's stand-in are shared by the whole process, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host, in-process, with a PlayerPrefs file of its own.</summary>
sealed class Player : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly GameHost host;
    public readonly string Prefs;

    public Player(string prefs = null)
    {
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        // A run of the program starts with no barns or silos counted; the tests share one process.
        Objeto.qtd_barn = Objeto.qtd_silo = 0;
        host = new GameHost(output, Prefs);
    }

    /// <summary>Runs the commands, one a line, and gives what they printed.</summary>
    public string Do(string commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n'))
            host.Execute(line.Trim());
        return output.ToString().Substring(start);
    }

    public string Screen => Do("screen");
    public string Objects => Do("objects");
    public mainGame Game => GameObject.Find("mainGameObject").GetComponent<mainGame>();
    public cameraScript View => GameObject.Find("Main Camera").GetComponent<cameraScript>();

    /// <summary>Past the splash to the menu.</summary>
    public Player Menu()
    {
        Do("wait 420");
        return this;
    }

    /// <summary>From the start to the game on the slot, through the menu.</summary>
    public Player City(int slot = 1)
    {
        Menu().Do($"click 615 {555 + 60 * slot}\nwait 1");
        return this;
    }

    /// <summary>Picks a tool of the top grid and, where it has a picker, the size or kind, then "ok".</summary>
    public Player Tool(int tool, int size = 0)
    {
        if (View.selecionado == tool)
            Do("click 940 30");
        Do($"click {340 + 60 * tool} 30");
        if (tool >= 1 && tool <= 7)
            Do($"click {30 + 60 * size} 30\nclick 1250 30");
        return this;
    }

    /// <summary>Clicks each map tile with the tool in hand.</summary>
    public Player On(params (int x, int z)[] tiles)
    {
        foreach (var (x, z) in tiles)
            Do($"point {x} {z}\nclick");
        return this;
    }

    /// <summary>The line of `objects` for the model on that tile, or null.</summary>
    public string Model(int x, int z) => Objects.Split('\n')
        .FirstOrDefault(l => l.Contains($"(Clone) at ({x}, 0, {z})") && !l.StartsWith("Fumaca"));

    /// <summary>Quits as the program does, which writes the PlayerPrefs file.</summary>
    public void Quit() => host.Run(new StringReader("quit"));

    public void Dispose() => File.Delete(Prefs);
}
