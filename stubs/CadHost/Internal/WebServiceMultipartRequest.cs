// Stand-in for the CAD host's multipart request writer (Autodesk.AutoCAD.Internal): writes a
// multipart/form-data body into a web request, one part per file.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Autodesk.AutoCAD.Internal
{
    public class WebServiceMultipartRequest
    {
        private readonly HttpWebRequest request;
        private readonly string boundary = "----------" + Guid.NewGuid().ToString("N");
        private Stream body;

        public WebServiceMultipartRequest(HttpWebRequest request)
        {
            this.request = request ?? throw new ArgumentNullException(nameof(request));
        }

        /// Sets the content type and opens the request body.
        public void BeginMultipartContent()
        {
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            body = request.GetRequestStream();
        }

        public void AddFileContentPart(Stream content, string name, string fileName)
        {
            Write(string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                boundary, name, fileName));
            content.CopyTo(body);
            Write("\r\n");
        }

        /// Writes the closing boundary and closes the body; does nothing if the body was never opened.
        public void EndMultipartContent()
        {
            if (body == null)
                return;
            Write("--" + boundary + "--\r\n");
            body.Close();
            body = null;
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            body.Write(bytes, 0, bytes.Length);
        }
    }
}
