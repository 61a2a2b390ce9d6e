// Stand-in for the cloud storage service: each user's folders and files under
// /storage/{folders|files}/{version}/user/{user}/service/{service}/folder/{folder} (list and create
// folders; upload files),
// answered in the storage service's XML. "@me" is the user whose token signed the request,
// "@root" that user's top folder. File contents are kept in the server's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace RenderServices
{
    public partial class RenderServer
    {
        private const string StorageNamespace = "http://ns.autodesk.com/storage/v1";

        private class StoredItem
        {
            public string Id, Name, ParentId, Owner, Service, MimeType;
            public bool IsFolder;
            public long Size;
            public DateTime Created, Modified;
        }

        private readonly Dictionary<string, StoredItem> mItems = new Dictionary<string, StoredItem>();

        private Answer HandleStorage(Request request, string[] path)
        {
            if (path.Length < 8 || path[2] != "user" || path[4] != "service" || path[6] != "folder")
            {
                return Answer.Status(HttpStatusCode.NotFound);
            }
            var user = path[3] == "@me" ? SignedUser(request) : path[3];
            if (user == null || SignedUser(request) == null)
            {
                return Answer.Status(HttpStatusCode.Unauthorized);
            }
            var folder = FindFolder(user, path[5], path[7]);
            if (folder == null)
            {
                return Answer.Status(HttpStatusCode.NotFound);
            }

            if (path[0] == "folders" && path.Length == 8)
            {
                if (request.HttpMethod == "GET")
                {
                    return StorageResponse(mItems.Values.Where(i => i.ParentId == folder.Id));
                }
                if (request.HttpMethod == "POST")
                {
                    var name = HttpUtility.HtmlDecode(request.Headers["x-ads-name"]);
                    return StorageResponse(new[] { AddItem(folder, name, true) });
                }
            }
            else if (path[0] == "files" && path.Length == 8 && request.HttpMethod == "POST")
            {
                var name = HttpUtility.UrlDecode(request.Headers["x-ads-name"]);
                var file = AddItem(folder, name, false);
                var content = ReadUploadedContent(request);
                File.WriteAllBytes(ContentPath(file), content);
                file.Size = content.Length;
                return StorageResponse(new[] { file });
            }
            return Answer.Status(HttpStatusCode.MethodNotAllowed);
        }

        /// <summary>
        /// A folder of the user by id; "@root" is the user's top folder for the service, made on
        /// first use.
        /// </summary>
        private StoredItem FindFolder(string user, string service, string folderId)
        {
            StoredItem folder;
            if (folderId == "@root")
            {
                var rootId = string.Format("root-{0}-{1}", user, service);
                if (!mItems.TryGetValue(rootId, out folder))
                {
                    folder = new StoredItem { Id = rootId, Name = "", Owner = user, Service = service, IsFolder = true, Created = DateTime.UtcNow, Modified = DateTime.UtcNow };
                    mItems.Add(rootId, folder);
                }
                return folder;
            }
            return mItems.TryGetValue(folderId, out folder) && folder.IsFolder && folder.Owner == user ? folder : null;
        }

        private StoredItem AddItem(StoredItem folder, string name, bool isFolder)
        {
            var item = new StoredItem
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = name,
                ParentId = folder.Id,
                Owner = folder.Owner,
                Service = folder.Service,
                IsFolder = isFolder,
                MimeType = isFolder ? null : MimeMapping.GetMimeMapping(name),
                Created = DateTime.UtcNow,
                Modified = DateTime.UtcNow
            };
            mItems.Add(item.Id, item);
            folder.Modified = item.Created;
            return item;
        }

        private string ContentPath(StoredItem file)
        {
            return Path.Combine(mDataFolder, file.Id);
        }

        /// <summary>
        /// The file part of a multipart/form-data body, or the whole body when it is not multipart
        /// (an empty body makes an empty file).
        /// </summary>
        private static byte[] ReadUploadedContent(Request request)
        {
            var body = request.Body;
            var contentType = request.ContentType ?? "";
            var at = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (!contentType.StartsWith("multipart/form-data") || at < 0)
            {
                return body;
            }
            var boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(at + 9).Trim('"'));
            var partStart = IndexOf(body, boundary, 0);
            var headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
            var partEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n").Concat(boundary).ToArray(), headersEnd);
            if (partStart < 0 || headersEnd < 0 || partEnd < 0)
            {
                throw new InvalidDataException("malformed multipart body");
            }
            return body.Skip(headersEnd + 4).Take(partEnd - headersEnd - 4).ToArray();
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            if (from < 0)
            {
                return -1;
            }
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static Answer StorageResponse(IEnumerable<StoredItem> items)
        {
            var list = items.ToList();
            var text = new StringBuilder();
            using (var xml = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                xml.WriteStartElement("Response", StorageNamespace);
                xml.WriteElementString("itemsPerPage", StorageNamespace, list.Count.ToString());
                xml.WriteElementString("startIndex", StorageNamespace, "0");
                xml.WriteElementString("totalResults", StorageNamespace, list.Count.ToString());
                foreach (var group in new[] { "Files", "Folders" })
                {
                    xml.WriteStartElement(group, StorageNamespace);
                    foreach (var item in list.Where(i => i.IsFolder == (group == "Folders")))
                    {
                        xml.WriteStartElement(item.IsFolder ? "Folder" : "File", StorageNamespace);
                        xml.WriteElementString("name", StorageNamespace, item.Name);
                        xml.WriteElementString("id", StorageNamespace, item.Id);
                        xml.WriteElementString("parentId", StorageNamespace, item.ParentId);
                        xml.WriteElementString("serviceId", StorageNamespace, item.Service);
                        xml.WriteElementString("ownerId", StorageNamespace, item.Owner);
                        xml.WriteElementString("ownerName", StorageNamespace, item.Owner);
                        xml.WriteElementString("created", StorageNamespace, XmlConvert.ToString(item.Created, XmlDateTimeSerializationMode.Utc));
                        xml.WriteElementString("modified", StorageNamespace, XmlConvert.ToString(item.Modified, XmlDateTimeSerializationMode.Utc));
                        if (!item.IsFolder)
                        {
                            xml.WriteElementString("fileSize", StorageNamespace, item.Size.ToString());
                            xml.WriteElementString("mimeType", StorageNamespace, item.MimeType);
                        }
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            return Answer.Text(text.ToString(), "application/xml");
        }

        /// <summary>
        /// The stored file or folder that a storage address of this server names (its last id), or
        /// null.
        /// </summary>
        private StoredItem FindByUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !url.StartsWith(StorageUrl + "/"))
            {
                return null;
            }
            var id = Uri.UnescapeDataString(uri.AbsolutePath.TrimEnd('/').Split('/').Last());
            StoredItem item;
            return mItems.TryGetValue(id, out item) ? item : null;
        }
    }
}
