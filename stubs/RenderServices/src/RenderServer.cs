// Stand-in for the three web services that the cloud-render plug-in (part 017) calls: the storage
// service (under /storage), the gallery site (under /gallery) and the render service (under /raas),
// served together on 127.0.0.1 only, one HTTP/1.1 request a connection. Files are kept in a data
// folder; the rest lives in memory.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace RenderServices
{
    public partial class RenderServer : IDisposable
    {
        private readonly TcpListener mListener;
        private readonly string mDataFolder;
        private readonly object mLock = new object();

        public RenderServer(int port, string dataFolder)
        {
            Port = port;
            mDataFolder = dataFolder;
            Directory.CreateDirectory(mDataFolder);
            mListener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
        public string StorageUrl { get { return BaseUrl + "/storage"; } }
        public string GalleryUrl { get { return BaseUrl + "/gallery"; } }
        public string RenderUrl { get { return BaseUrl + "/raas"; } }

        public void Start()
        {
            mListener.Start();
            new Thread(Serve) { IsBackground = true, Name = "RenderServices" }.Start();
        }

        public void Dispose()
        {
            mListener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(client));
            }
        }

        private void Handle(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                Request request;
                Answer answer;
                try
                {
                    request = Request.Read(stream);
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    var path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                    lock (mLock)
                    {
                        switch (path[0])
                        {
                            case "storage": answer = HandleStorage(request, path.Skip(1).ToArray()); break;
                            case "gallery": answer = HandleGallery(request, path.Skip(1).ToArray()); break;
                            case "raas": answer = HandleRender(request, path.Skip(1).ToArray()); break;
                            default: answer = Answer.Status(HttpStatusCode.NotFound); break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    answer = Answer.Status(HttpStatusCode.InternalServerError);
                }
                Console.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery, (int)answer.Code);
                var head = new StringBuilder();
                head.AppendFormat("HTTP/1.1 {0} {1}\r\n", (int)answer.Code, HttpWorkerRequest.GetStatusDescription((int)answer.Code));
                if (answer.Code != HttpStatusCode.NoContent)
                {
                    head.AppendFormat("Content-Length: {0}\r\n", answer.Body == null ? 0 : answer.Body.Length);
                }
                if (answer.Body != null)
                {
                    head.AppendFormat("Content-Type: {0}\r\n", answer.ContentType);
                }
                head.Append("Connection: close\r\n\r\n");
                var bytes = Encoding.ASCII.GetBytes(head.ToString());
                stream.Write(bytes, 0, bytes.Length);
                if (answer.Body != null)
                {
                    stream.Write(answer.Body, 0, answer.Body.Length);
                }
            }
        }

        /// <summary>
        /// The user a signed request speaks for: the sign-in token that the host's request signer
        /// puts into the query. Null for an unsigned request.
        /// </summary>
        private static string SignedUser(Request request)
        {
            return request.QueryString["oauth_signature"] == null ? null : request.QueryString["oauth_token"];
        }

        private class Request
        {
            public string HttpMethod, ContentType;
            public Uri Url;
            public NameValueCollection QueryString, Headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            public byte[] Body;

            /// <summary>
            /// Reads the request line, the headers and a body of the length the headers give.
            /// </summary>
            public static Request Read(Stream stream)
            {
                var request = new Request();
                var words = ReadLine(stream).Split(' ');
                request.HttpMethod = words[0];
                for (var line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                {
                    var colon = line.IndexOf(':');
                    request.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                }
                request.Url = new Uri("http://" + request.Headers["Host"] + words[1]);
                request.QueryString = HttpUtility.ParseQueryString(request.Url.Query);
                request.ContentType = request.Headers["Content-Type"];
                if (string.Equals(request.Headers["Expect"], "100-continue", StringComparison.OrdinalIgnoreCase))
                {
                    var goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                    stream.Write(goOn, 0, goOn.Length);
                }
                request.Body = new byte[int.Parse(request.Headers["Content-Length"] ?? "0")];
                for (int read = 0, n; read < request.Body.Length; read += n)
                {
                    n = stream.Read(request.Body, read, request.Body.Length - read);
                    if (n == 0)
                    {
                        throw new EndOfStreamException();
                    }
                }
                return request;
            }

            private static string ReadLine(Stream stream)
            {
                var line = new StringBuilder();
                for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
                {
                    if (b < 0)
                    {
                        throw new EndOfStreamException();
                    }
                    line.Append((char)b);
                }
                return line.ToString().TrimEnd('\r');
            }
        }

        private class Answer
        {
            public HttpStatusCode Code;
            public byte[] Body;
            public string ContentType;

            public static Answer Status(HttpStatusCode code)
            {
                return new Answer { Code = code };
            }

            public static Answer Text(string text, string contentType)
            {
                return new Answer { Code = HttpStatusCode.OK, Body = Encoding.UTF8.GetBytes(text), ContentType = contentType };
            }
        }
    }
}
