/*
 * Base class for the signed web clients. CreateSignedRequest turns a URL and optional parameters
 * into an HttpWebRequest whose query carries an auth string. That string is produced from the
 * static consumer key and secret, which every derived client shares and which are read at each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Net;

using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.WebServices.Clients
{
	public abstract class OAuthClientBase
	{
		#region Signing & Parameters

		public static string ConsumerKey { get; set; }

		public static string ConsumerSecret { get; set; }

		/// <summary>
		/// Example: for ".../cancel.ashx?job_id=7&amp;type=job", the existing query has its leading
		/// '?' trimmed before the auth string is joined on with '&amp;', because assigning
		/// UriBuilder.Query adds a '?' of its own. A URL without a query gets the auth string
		/// alone. Parameters go only to the signer, converted to WebServiceRequestParam pairs.
		/// </summary>
		protected static HttpWebRequest CreateSignedRequest(HttpMethod httpMethod, string url, Dictionary<string, string> parameters = null)
		{
			if (url == null)
				throw new ArgumentNullException("url");

			WebServiceRequestParam[] wsParams = null;
			if (parameters != null)
			{
				wsParams = parameters.Select(p => new WebServiceRequestParam(p.Key, p.Value)).ToArray();
			}

			var auth = WSUtils.SignRequest(url, wsParams, httpMethod, WebServiceRequestParsingMode.URL, ConsumerKey, ConsumerSecret);

			var uri = new UriBuilder(url);
			if (string.IsNullOrEmpty(uri.Query))
			{
				uri.Query = auth;
			}
			else
			{
				uri.Query = string.Format("{0}&{1}", uri.Query.TrimStart(new char[] { '?' }), auth);
			}

			var request = WebRequest.Create(uri.Uri) as HttpWebRequest;
			// ToUpperInvariant keeps the method name independent of the current culture.
			request.Method = httpMethod.ToString().ToUpperInvariant();

			return request;
		}

		#endregion
	}
}
