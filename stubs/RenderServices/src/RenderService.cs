// Stand-in for the render service (/raas/render.ashx and /raas/query.ashx) and the gallery site's
// e-mail setting (/gallery/DataProxy.aspx). A started rendering is queued; the first status query
// that asks for it completes it, and its result, a blank image under the rendering's result file
// name, is stored in the scene file's storage folder (or the folder its storage path names).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace RenderServices
{
    public partial class RenderServer
    {
        private class Rendering
        {
            public Dictionary<string, object> Fields;
            public string Owner;
            public StoredItem ResultFolder;
        }

        private readonly Dictionary<string, Rendering> mRenderings = new Dictionary<string, Rendering>();
        private readonly JavaScriptSerializer mJson = new JavaScriptSerializer();

        /// <summary>
        /// The e-mail setting that the gallery site holds for each user id.
        /// </summary>
        public Dictionary<string, bool> EmailNotifications { get; } = new Dictionary<string, bool>();

        private Answer HandleGallery(Request request, string[] path)
        {
            var userId = request.QueryString["uid"];
            if (path.Length != 1 || path[0] != "DataProxy.aspx" || string.IsNullOrEmpty(userId))
            {
                return Answer.Status(HttpStatusCode.NotFound);
            }
            EmailNotifications[userId] = request.QueryString["ce"] == "1";
            return Answer.Text("OK", "text/plain");
        }

        private Answer HandleRender(Request request, string[] path)
        {
            var user = SignedUser(request);
            if (user == null)
            {
                return Answer.Status(HttpStatusCode.Unauthorized);
            }
            if (path.Length == 1 && path[0] == "render.ashx" && request.HttpMethod == "POST")
            {
                var body = Encoding.UTF8.GetString(request.Body);
                return StartRenderings(user, (Dictionary<string, object>)mJson.DeserializeObject(body));
            }
            if (path.Length == 1 && path[0] == "query.ashx" && request.HttpMethod == "GET")
            {
                var ids = (request.QueryString["id"] ?? "").Split(',');
                var renderings = ids.Where(id => mRenderings.ContainsKey(id) && mRenderings[id].Owner == user)
                    .Select(id => mRenderings[id]).ToList();
                if (renderings.Count == 0)
                {
                    // None of the asked ids is a rendering of this user: nothing to report.
                    return Answer.Status(HttpStatusCode.NoContent);
                }
                foreach (var rendering in renderings.Where(r => (string)r.Fields["Status"] == "Queued"))
                {
                    Complete(rendering);
                }
                return RenderResponse(null, renderings.Select(r => r.Fields));
            }
            return Answer.Status(HttpStatusCode.NotFound);
        }

        private Answer StartRenderings(string user, Dictionary<string, object> job)
        {
            var started = new List<Rendering>();
            foreach (Dictionary<string, object> scene in (object[])job["Scenes"] ?? new object[0])
            {
                var sceneFile = FindByUrl(scene["FileUri"] as string);
                if (sceneFile == null || sceneFile.IsFolder || sceneFile.Owner != user)
                {
                    return RenderResponse("Scene file not found: " + scene["FileUri"], null);
                }
                foreach (Dictionary<string, object> fields in (object[])scene["Renderings"] ?? new object[0])
                {
                    var storage = fields["Storage"] as Dictionary<string, object>;
                    var paths = storage == null ? null : storage["Paths"] as Dictionary<string, object>;
                    var folderUrl = paths == null ? null : paths["StorageFolderUrl"] as string;
                    var folder = string.IsNullOrEmpty(folderUrl) ? mItems[sceneFile.ParentId] : FindByUrl(folderUrl);
                    if (folder == null || !folder.IsFolder || folder.Owner != user)
                    {
                        return RenderResponse("Storage folder not found: " + folderUrl, null);
                    }
                    fields["Id"] = Guid.NewGuid().ToString();
                    fields["Status"] = "Queued";
                    started.Add(new Rendering { Fields = fields, Owner = user, ResultFolder = folder });
                }
            }
            foreach (var rendering in started)
            {
                mRenderings.Add((string)rendering.Fields["Id"], rendering);
            }
            return RenderResponse(null, started.Select(r => r.Fields));
        }

        private void Complete(Rendering rendering)
        {
            var name = rendering.Fields["ResultFileName"] as string ?? rendering.Fields["Id"] + ".jpeg";
            var result = AddItem(rendering.ResultFolder, name, false);
            using (var image = new Bitmap(640, 480))
            {
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                }
                image.Save(ContentPath(result), ImageFormat.Jpeg);
            }
            result.Size = new FileInfo(ContentPath(result)).Length;
            rendering.Fields["Status"] = "Complete";
            rendering.Fields["Progress"] = 100.0;
        }

        private Answer RenderResponse(string error, IEnumerable<Dictionary<string, object>> renderings)
        {
            return Answer.Text(mJson.Serialize(new Dictionary<string, object>
            {
                { "is_success", error == null ? "T" : "F" },
                { "error", error },
                { "response", renderings == null ? null : renderings.ToArray() }
            }), "application/json");
        }
    }
}
