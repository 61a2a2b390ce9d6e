// Stand-in for the scene converter Dwg2Spd.exe: reads the drawing file it is given (the CAD host
// stand-in's plain text, one object a line) and writes a scene file that lists those objects.
using System;
using System.IO;
using System.Linq;

namespace Dwg2Spd
{
    internal static class Program
    {
        // Dwg2Spd.exe "DRAWING" "SCENE.spd"
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Dwg2Spd.exe DRAWING SCENE");
                return 2;
            }
            if (!File.Exists(args[0]))
            {
                Console.Error.WriteLine("Dwg2Spd: cannot read " + args[0]);
                return 1;
            }
            var objects = File.ReadAllLines(args[0]).Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            using (var scene = new StreamWriter(args[1]))
            {
                scene.WriteLine("SPD scene of " + Path.GetFileName(args[0].Replace('\\', '/')));
                scene.WriteLine("objects " + objects.Count);
                foreach (var o in objects)
                {
                    scene.WriteLine(o);
                }
            }
            return 0;
        }
    }
}
