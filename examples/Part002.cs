/*
 * Prints the point count, the XY extent, the elevation range and every point of the point file
 * that the given reference file names. It stops with a message when no argument is given or the
 * file cannot be opened.
 */
using System;

using AmberCore.IsdCodecAPI.Common;
using ObreRix;

namespace Examples
{
    // Part 002: reads a point file through a reference file whose first line names it (.pts or .ptx).
    public static class Part002
    {
        public static void Run(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Examples.exe 002 REFERENCE_FILE");
                return;
            }

            // The using block disposes the reader even when Open fails and the method returns
            // early.
            using (var reader = new BelretecLeicaReader())
            {
                if (!reader.Open(args[0]))
                {
                    Console.WriteLine("cannot open " + args[0]);
                    return;
                }

                Extent xy = reader.XYExtent;
                Console.WriteLine("points: " + reader.NumOfPoints);
                Console.WriteLine("x: {0} .. {1}, y: {2} .. {3}", xy.MinX, xy.MaxX, xy.MinY, xy.MaxY);
                Console.WriteLine("elevation: {0} .. {1}", reader.MinElevation, reader.MaxElevation);
                // FirstPoint starts the walk and each NextPoint read advances it; a null point
                // ends the loop.
                for (Point pt = reader.FirstPoint; pt != null; pt = reader.NextPoint)
                    Console.WriteLine("{0} {1} {2}  intensity {3}  rgb {4} {5} {6}", pt.X, pt.Y, pt.Z, pt.Intensity, pt.R, pt.G, pt.B);
                reader.Close();
            }
        }
    }
}
