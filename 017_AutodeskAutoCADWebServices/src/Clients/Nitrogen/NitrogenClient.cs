/*
 * Client for a folder-and-file storage service. Each public static method runs one private Invoke
 * method, which builds a REST URL from ServiceUrl, ApiVersion and the user, service and folder
 * ids, signs it through the base class's CreateSignedRequest, and sends it. Replies with status OK
 * are deserialized from XML into NitrogenStorageResponse. The public methods then unpack its Files
 * or Folders array, usually taking the first element; the delete call reads no body. ServiceUrl,
 * ApiVersion and the base class's consumer key and secret are static state shared by every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Serialization;

using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.WebServices.Clients.Nitrogen
{
	public class NitrogenClient : OAuthClientBase
	{
		#region Properties

		public static string ServiceUrl { get; set; }
		public static string ApiVersion { get; set; }

		/// <summary>
		/// These literal path segments serve as default ids. The server interprets them; this class
		/// only inserts them into URLs.
		/// </summary>
		public const string DefaultUserId = "@me";
		public const string DefaultServiceId = "@default";
		public const string RootFolderId = "@root";

		#endregion

		#region Serializer & Deserializer

		static XmlSerializer mStorageResponseSerializer = null;

		/// <summary>
		/// Runs once, before any static member is used. The response XmlSerializer is built a
		/// single time and reused by every call, and ApiVersion starts as "v1" until a caller
		/// assigns another value.
		/// </summary>
		static NitrogenClient()
		{
			mStorageResponseSerializer = new XmlSerializer(typeof(NitrogenStorageResponse));
			ApiVersion = "v1";
		}

		#endregion

		#region Request & Response

		private static string BuildFolderApiUrl(string folderId, string serviceId, string userId)
		{
			const string API_STORAGE_URL_TEMPLATE = "/folders/{0}/user/{1}/service/{2}/folder/{3}";

			var api = new StringBuilder(ServiceUrl);
			api.AppendFormat(API_STORAGE_URL_TEMPLATE, ApiVersion, userId, serviceId, folderId);

			return api.ToString();
		}

		/// <summary>
		/// Uses the same prefix as folder URLs but under /files. The file segment is added only
		/// when fileId is set, and the version only after it. With fileId "f1" and version "2", the
		/// path ends in "/folder/{folderId}/file/f1/2"; a version without a file id is ignored. The
		/// form without a file id is the target for creating files in a folder.
		/// </summary>
		private static string BuildFileApiUrl(string fileId, string fileVersion, string folderId, string serviceId, string userId)
		{
			const string API_STORAGE_URL_TEMPLATE = "/files/{0}/user/{1}/service/{2}/folder/{3}";

			var api = new StringBuilder(ServiceUrl);
			api.AppendFormat(API_STORAGE_URL_TEMPLATE, ApiVersion, userId, serviceId, folderId);
			if (fileId != null)
			{
				api.AppendFormat("/file/{0}", fileId);

				if (fileVersion != null)
				{
					api.AppendFormat("/{0}", fileVersion);
				}
			}

			return api.ToString();
		}

		/// <summary>
		/// Only status OK is parsed. Error codes normally surface earlier as a WebException from
		/// GetResponse, so this throw covers other non-OK statuses that GetResponse returns.
		/// </summary>
		private static NitrogenStorageResponse GetStorageResponse(HttpWebRequest request)
		{
			using (var response = request.GetResponse() as HttpWebResponse)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					using (var stream = response.GetResponseStream())
					{
						return mStorageResponseSerializer.Deserialize(stream) as NitrogenStorageResponse;
					}
				}
				else
				{
					throw new HttpWebRequestException(response);
				}
			}
		}

		/// <summary>
		/// Used for calls whose reply body is not needed: it only checks the status and then
		/// disposes the response.
		/// </summary>
		private static void GetEmptyResponse(HttpWebRequest request)
		{
			using (var response = request.GetResponse() as HttpWebResponse)
			{
				if (response.StatusCode != HttpStatusCode.OK)
				{
					throw new HttpWebRequestException(response);
				}
			}
		}

		#endregion

		#region APIs

		/// <summary>
		/// Sends a signed GET on the folder URL. The public wrappers pass every argument
		/// explicitly, so these defaults only matter for calls made inside this class.
		/// </summary>
		private static NitrogenStorageResponse InvokeListFolderContent(string folderId = RootFolderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var url = BuildFolderApiUrl(folderId, serviceId, userId);
			var method = HttpMethod.Get;

			var request = CreateSignedRequest(method, url, null);
			return GetStorageResponse(request);
		}

		/// <summary>
		/// POSTs to the URL of the parent folder given by folderId. The new folder's name travels
		/// HTML-encoded in a header rather than in a body, and no body is written.
		/// </summary>
		private static NitrogenStorageResponse InvokeCreateFolder(string folderName, string folderId = RootFolderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (string.IsNullOrEmpty(folderName))
				throw new ArgumentException("folderName");

			var url = BuildFolderApiUrl(folderId, serviceId, userId);
			var method = HttpMethod.Post;
			
			var request = CreateSignedRequest(method, url, null);
			request.Headers[NitrogenMetaKeys.Name] = HttpUtility.HtmlEncode(folderName);

			return GetStorageResponse(request);
		}

		/// <summary>
		/// Creates a file entry without content by POSTing to the folder's file collection URL,
		/// which is built with no file id.
		/// </summary>
		private static NitrogenStorageResponse InvokeCreateEmptyFile(string fileName, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentException("fileName");

			var url = BuildFileApiUrl(null, null, folderId, serviceId, userId);
			var method = HttpMethod.Post;
			
			var request = CreateSignedRequest(method, url, null);
			// Path.GetFileName drops any directory part, so "docs/report.txt" is sent as
			// "report.txt".
			request.Headers[NitrogenMetaKeys.Name] = HttpUtility.HtmlEncode(Path.GetFileName(fileName));

			return GetStorageResponse(request);
		}

		/// <summary>
		/// Sends a PATCH on the file URL, with each metadata pair as a request header. An empty
		/// dictionary sends a PATCH with no extra headers.
		/// </summary>
		private static NitrogenStorageResponse InvokeUpdateFileMetadata(Dictionary<string, string> meta, string fileId, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (meta == null)
				throw new ArgumentNullException("meta");
			if (fileId == null)
				throw new ArgumentNullException("fileId");
			if (folderId == null)
				throw new ArgumentNullException("folderId");

			var url = BuildFileApiUrl(fileId, null, folderId, serviceId, userId);
			var method = HttpMethod.Patch;

			var request = CreateSignedRequest(method, url, null);
			foreach(var kvp in meta)
			{
				// Assigning through the indexer replaces any header of the same name already on
				// the request.
				request.Headers[kvp.Key] = kvp.Value;
			}

			return GetStorageResponse(request);
		}

		/// <summary>
		/// Folder counterpart of InvokeUpdateFileMetadata: the same header-per-pair PATCH, aimed at
		/// the folder URL.
		/// </summary>
		private static NitrogenStorageResponse InvokeUpdateFolderMetadata(Dictionary<string, string> meta, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (meta == null)
				throw new ArgumentNullException("meta");
			if (folderId == null)
				throw new ArgumentNullException("folderId");

			var url = BuildFolderApiUrl(folderId, serviceId, userId);
			var method = HttpMethod.Patch;

			var request = CreateSignedRequest(method, url, null);
			foreach (var kvp in meta)
			{
				request.Headers[kvp.Key] = kvp.Value;
			}

			return GetStorageResponse(request);
		}

		/// <summary>
		/// Uploads content as a multipart POST to the folder's file collection. All headers are set
		/// before the multipart content is begun.
		/// </summary>
		private static NitrogenStorageResponse InvokeUploadFile(Stream fileStream, string fileName, Dictionary<string, string> meta, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (fileStream == null)
				throw new ArgumentNullException("fileStream");
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentException("fileName");
			if (folderId == null)
				throw new ArgumentNullException("folderId");

			var url = BuildFileApiUrl(null, null, folderId, serviceId, userId);
			var method = HttpMethod.Post;

			var request = CreateSignedRequest(method, url, null);
			// Here the name is URL-encoded. The metadata loop below overwrites this header if meta
			// contains the same key.
			request.Headers[NitrogenMetaKeys.Name] = HttpUtility.UrlEncode(fileName);
			if (meta != null)
			{
				foreach (var kvp in meta)
				{
					request.Headers[kvp.Key] = kvp.Value;
				}
			}

			// EndMultipartContent sits in finally, so the multipart content is ended even if
			// beginning it or adding the file part throws. The exception still propagates, and in
			// that case no response is read.
			var multipartRequest = new WebServiceMultipartRequest(request);
			try
			{
				multipartRequest.BeginMultipartContent();

				const string _param_filename = "filename";
				multipartRequest.AddFileContentPart(fileStream, _param_filename, fileName);
			}
			finally
			{
				multipartRequest.EndMultipartContent();
			}

			// The response is requested only after the multipart content has been ended.
			return GetStorageResponse(request);
		}

		/// <summary>
		/// Sends a DELETE on the file URL. Success means status OK; the body is ignored and nothing
		/// is returned.
		/// </summary>
		private static void InvokeDeleteFile(string fileId, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (fileId == null)
				throw new ArgumentNullException("fileId");
			if (folderId == null)
				throw new ArgumentNullException("folderId");

			var url = BuildFileApiUrl(fileId, null, folderId, serviceId, userId);
			var method = HttpMethod.Delete;

			var request = CreateSignedRequest(method, url, null);

			GetEmptyResponse(request);
		}

		#endregion

		#region File Storage APIs

		/// <summary>
		/// This is an iterator, so no request is sent until enumeration begins, and network errors
		/// also surface only then. Each new enumeration sends the listing request again. Files are
		/// yielded before folders, both typed as NitrogenStorageObject, and missing arrays are
		/// skipped, so an empty folder gives an empty sequence.
		/// </summary>
		public static IEnumerable<NitrogenStorageObject> ListFolderContent(string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeListFolderContent(folderId, serviceId, userId);
			if (response != null)
			{
				if (response.Files != null)
				{
					foreach (var file in response.Files)
					{
						yield return file;
					}
				}
				if (response.Folders != null)
				{
					foreach (var folder in response.Folders)
					{
						yield return folder;
					}
				}
			}
		}

		/// <summary>
		/// Each list helper sends its own listing request. Null comes back only when
		/// deserialization yields null, and the array is null when the reply has no Folders
		/// element.
		/// </summary>
		public static NitrogenFolder[] ListChildFolders(string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeListFolderContent(folderId, serviceId, userId);
			return response == null ? null : response.Folders;
		}

		public static NitrogenFile[] ListChildFiles(string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeListFolderContent(folderId, serviceId, userId);
			return response == null ? null : response.Files;
		}

		/// <summary>
		/// folderId is the parent. The created folder is read as the first entry of the reply's
		/// Folders, or null if there is none.
		/// </summary>
		public static NitrogenFolder CreateFolder(string folderName, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeCreateFolder(folderName, folderId, serviceId, userId);
			return response == null || response.Folders == null
				? null 
				: response.Folders.FirstOrDefault();
		}

		public static NitrogenFile CreateEmptyFile(string fileName, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeCreateEmptyFile(fileName, folderId, serviceId, userId);
			return response == null || response.Files == null
				? null 
				: response.Files.FirstOrDefault();
		}
		
		/// <summary>
		/// Returns the file as the server reports it after the PATCH, taken from the first Files
		/// entry.
		/// </summary>
		public static NitrogenFile UpdateFileMeta(Dictionary<string, string> meta, string fileId, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeUpdateFileMetadata(meta, fileId, folderId, serviceId, userId);
			return response == null || response.Files == null
				? null
				: response.Files.FirstOrDefault();
		}

		public static NitrogenFolder UpdateFolderMeta(Dictionary<string, string> meta, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeUpdateFolderMetadata(meta, folderId, serviceId, userId);
			return response == null || response.Folders == null
				? null
				: response.Folders.FirstOrDefault();
		}

		public static NitrogenFile UploadFile(Stream fileStream, string fileName, Dictionary<string, string> meta, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			var response = InvokeUploadFile(fileStream, fileName, meta, folderId, serviceId, userId);
			return response == null || response.Files == null
				? null
				: response.Files.FirstOrDefault();
		}

		/// <summary>
		/// Opens the file read-only while still allowing other readers, and uploads it under its
		/// bare file name. The using block closes the file after the upload call returns or throws.
		/// </summary>
		public static NitrogenFile UploadFile(string filePath, Dictionary<string, string> meta, string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (filePath == null)
				throw new ArgumentException("filePath");
			if (folderId == null)
				throw new ArgumentException("folderId");

			var fileName = Path.GetFileName(filePath);
			using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return UploadFile(stream, fileName, meta, folderId, serviceId, userId);
			}
		}

		public static string GetFileUrl(string fileId, string parentFolderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (fileId == null)
				throw new ArgumentNullException("fileId");
			if (parentFolderId == null)
				throw new ArgumentNullException("parentFolderId");

			return BuildFileApiUrl(fileId, null, parentFolderId, serviceId, userId);
		}

		public static string GetFolderUrl(string folderId, string serviceId = DefaultServiceId, string userId = DefaultUserId)
		{
			if (folderId == null)
				throw new ArgumentNullException("folderId");

			return BuildFolderApiUrl(folderId, serviceId, userId);
		}

		#endregion
	}

	/// <summary>
	/// Shape of every storage reply: the serializer matches the root element Response in this XML
	/// namespace. The Xml attributes, not the property names, fix the element names. A property can
	/// therefore be renamed without changing what is read, while changing an attribute's name does
	/// change it.
	/// </summary>
	[Serializable]
	[XmlType("Response", Namespace = "http://ns.autodesk.com/storage/v1")]
	[XmlRoot("Response", Namespace = "http://ns.autodesk.com/storage/v1")]
	public class NitrogenStorageResponse
	{
		[XmlElement("itemsPerPage")]
		public int ItemsPerPage { get; set; }

		[XmlElement("startIndex")]
		public int StartIndex { get; set; }

		[XmlElement("totalResults")]
		public int TotalResults { get; set; }


		/// <summary>
		/// Either array stays null when its element is absent from the reply, which is why callers
		/// check both for null.
		/// </summary>
		[XmlArray("Files")]
		public NitrogenFile[] Files { get; set; }

		[XmlArray("Folders")]
		public NitrogenFolder[] Folders { get; set; }
	}

    /// <summary>
    /// Holds the fields common to files and folders. ListFolderContent returns both as this base
    /// type, so callers test for NitrogenFile or NitrogenFolder to tell them apart.
    /// </summary>
    [Serializable]
    [XmlType]
    public class NitrogenStorageObject
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("parentId")]
        public string ParentId { get; set; }

        [XmlElement("serviceId")]
        public string ServiceId { get; set; }

        [XmlElement("ownerId")]
        public string OwnerId { get; set; }

        [XmlElement("ownerName")]
        public string OwnerName { get; set; }

        /// <summary>
        /// Read as XML dateTime text; a value in another format makes deserialization fail.
        /// </summary>
        [XmlElement("created")]
        public DateTime Created { get; set; }

        [XmlElement("modified")]
        public DateTime Modified { get; set; }


        /// <summary>
        /// Free-form name and value pairs, each one an Attribute element.
        /// </summary>
        [XmlArray("Attributes")]
        public NitrogenMeta[] Meta { get; set; }
    }

    [Serializable]
    [XmlType("File")]
    public class NitrogenFile : NitrogenStorageObject
    {
        /// <summary>
        /// Size and MIME type are the fields that only files carry.
        /// </summary>
        [XmlElement("fileSize")]
        public long FileSize { get; set; }

        [XmlElement("mimeType")]
        public string MimeType { get; set; }
    }

    [Serializable]
    [XmlType("Attribute")]
    public class NitrogenMeta
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType("Folder")]
    public class NitrogenFolder : NitrogenStorageObject { }
}
