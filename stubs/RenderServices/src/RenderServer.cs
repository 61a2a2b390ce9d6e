// Stand-in for the three web services that the cloud-render plug-in (part 017) calls: the storage
// service (under /storage), the gallery site (under /gallery) and the render service (under /raas),
// served together on 127.0.0.1 only. Files are kept in a data folder; the rest lives in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace RenderServices
{
    public partial class RenderServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mDataFolder;
        private Thread mThread;

        public RenderServer(int port, string dataFolder)
        {
            Port = port;
            mDataFolder = dataFolder;
            Directory.CreateDirectory(mDataFolder);
            mListener.Prefixes.Add(BaseUrl + "/");
        }

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
        public string StorageUrl { get { return BaseUrl + "/storage"; } }
        public string GalleryUrl { get { return BaseUrl + "/gallery"; } }
        public string RenderUrl { get { return BaseUrl + "/raas"; } }

        public void Start()
        {
            mListener.Start();
            mThread = new Thread(Serve) { IsBackground = true, Name = "RenderServices" };
            mThread.Start();
        }

        public void Dispose()
        {
            mListener.Close();
        }

        private void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                Answer answer;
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
                Console.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery, (int)answer.Code);
                response.StatusCode = (int)answer.Code;
                if (answer.Body != null)
                {
                    response.ContentType = answer.ContentType;
                    response.ContentLength64 = answer.Body.Length;
                    response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} {1} -> 500 {2}", request.HttpMethod, request.Url.PathAndQuery, ex.Message);
                try
                {
                    response.StatusCode = 500;
                    response.Close();
                }
                catch (ObjectDisposedException)
                {
                }
                return;
            }
            response.Close();
        }

        private readonly object mLock = new object();

        /// <summary>
        /// The user a signed request speaks for: the sign-in token that the host's request signer
        /// puts into the query. Null for an unsigned request.
        /// </summary>
        private static string SignedUser(HttpListenerRequest request)
        {
            return request.QueryString["oauth_signature"] == null ? null : request.QueryString["oauth_token"];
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

            public static Answer Bytes(byte[] data, string contentType)
            {
                return new Answer { Code = HttpStatusCode.OK, Body = data, ContentType = contentType };
            }
        }
    }
}
