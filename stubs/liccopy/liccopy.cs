// Stand-in for the engine vendor's licence tool:
//   liccopy -f <engine cfg> -l <licence file>
// merges the licence file's "name = value" lines into the cfg: a line of the cfg with the same
// name takes the licence's value, the other licence lines are added at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal static class LicCopy
{
    private static string name(string line)
    {
        var equals = line.IndexOf('=');
        return equals < 0 ? null : line.Substring(0, equals).Trim();
    }

    private static int Main(string[] args)
    {
        var config = args[Array.IndexOf(args, "-f") + 1];
        var licence = args[Array.IndexOf(args, "-l") + 1];
        var lines = File.ReadAllLines(config).ToList();
        foreach (var line in File.ReadAllLines(licence).Where(l => name(l) != null))
        {
            var index = lines.FindIndex(l => name(l) == name(line));
            if (index < 0)
            {
                lines.Add(line);
            }
            else
            {
                lines[index] = line;
            }
        }
        File.WriteAllLines(config, lines);
        Console.WriteLine("{0}: licence {1} merged", config, licence);
        return 0;
    }
}
