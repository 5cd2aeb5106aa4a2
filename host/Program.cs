// The program's start: the host reads typed commands from standard input until `quit` or the end
// of input. The PlayerPrefs file is the first argument, or city.prefs in the working folder.
using System;

public static class Program
{
    public static void Main(string[] args) =>
        new GameHost(Console.Out, args.Length > 0 ? args[0] : "city.prefs").Run(Console.In);
}
