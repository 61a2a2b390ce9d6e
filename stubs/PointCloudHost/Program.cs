// Stands in for the point-cloud host program: loads each codec assembly named on the command
// line, finds its codec classes, prints each one's name and format, and takes an importer from
// each, which it closes and disposes.
using System;
using System.Linq;
using System.Reflection;

using AmberCore.IsdCodecAPI.Common;

namespace PointCloudHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: PointCloudHost.exe CODEC.dll…");
                return 1;
            }

            foreach (string path in args)
            {
                Assembly assembly = Assembly.LoadFrom(path);
                foreach (Type type in assembly.GetExportedTypes()
                    .Where(t => typeof(IVectorCodec).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                    .OrderBy(t => t.FullName))
                {
                    IVectorCodec codec = (IVectorCodec)Activator.CreateInstance(type);
                    Console.WriteLine("{0}: name {1}, format {2}, exporter {3}", type.FullName, codec.Name,
                        codec.FormatType, codec.Exporter == null ? "none" : codec.Exporter.GetType().FullName);

                    IVectorImporter importer = codec.Importer;
                    Console.WriteLine("  importer {0}", importer.GetType().FullName);
                    importer.Close();
                    Console.WriteLine("  closed");
                    importer.Dispose();
                    Console.WriteLine("  disposed");

                    (codec as IDisposable)?.Dispose();
                }
            }
            return 0;
        }
    }
}
