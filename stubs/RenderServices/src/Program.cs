// Stand-in for the cloud render services: starts the local server that answers for the storage
// service, the gallery site and the render service, on 127.0.0.1 only.
using System;
using System.IO;
using System.Threading;

namespace RenderServices
{
    internal static class Program
    {
        // RenderServices.exe PORT [DATA-FOLDER]
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: RenderServices.exe PORT [DATA-FOLDER]");
                return 2;
            }
            var data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "RenderServices");
            var server = new RenderServer(port, data);
            server.Start();
            Console.WriteLine("storage service: " + server.StorageUrl);
            Console.WriteLine("gallery site:    " + server.GalleryUrl);
            Console.WriteLine("render service:  " + server.RenderUrl);
            Console.WriteLine("files in " + data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
