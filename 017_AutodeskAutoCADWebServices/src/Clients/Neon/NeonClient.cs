/*
 * Talks to a website rooted at the static WebSiteUrl. It sends one plain, unsigned GET that turns
 * a user's email notification on or off, and it builds page URLs on the same base without any
 * network call. GetStringResponse returns the body of the GET only for status OK and otherwise
 * throws HttpWebRequestException.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.WebServices.Clients.Neon
{
	public class NeonClient
	{
		#region Properties

		public static string WebSiteUrl { get; set; }

		#endregion

		#region Request & Response

		/// <summary>
		/// Reads the whole body as text. Disposing the response in the using block releases the
		/// connection even when the status check throws.
		/// </summary>
		private static string GetStringResponse(HttpWebRequest request)
		{
			using (var response = request.GetResponse() as HttpWebResponse)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					using (var stream = new StreamReader(response.GetResponseStream()))
					{
						return stream.ReadToEnd();
					}
				}
				else
				{
					throw new HttpWebRequestException(response);
				}
			}
		}

		#endregion

		#region Notifications API

		private static string InvokeSetEmailNotification(string userId, bool notifyByEmail)
		{
			if (userId == null)
				throw new ArgumentNullException("userId");

			// With notifyByEmail true and userId u1, this gives WebSiteUrl +
			// "/DataProxy.aspx?t=acad&ce=1&uid=u1". userId is inserted as it stands, without
			// escaping.
			var url = string.Format("{0}/DataProxy.aspx?t=acad&ce={1}&uid={2}", WebSiteUrl, notifyByEmail ? "1" : "0", userId);
			var request = WebRequest.Create(url) as HttpWebRequest;
			request.Method = HttpMethod.Get.ToString().ToUpper();

			return GetStringResponse(request);
		}

		/// <summary>
		/// The response text is discarded. The result is true whenever the request completes, and
		/// any failure reaches the caller as an exception rather than as false.
		/// </summary>
		public static bool SetEmailNotification(string userId, bool notifyByEmail)
		{
			InvokeSetEmailNotification(userId, notifyByEmail);
			return true;
		}

		#endregion

		#region Web

		public static string MyGalleryUrl { get { return string.Concat(WebSiteUrl, "/mygallery.aspx"); } }
		public static string HelpUrl { get { return string.Concat(WebSiteUrl, "/help.html"); } }

		public static string GetMyGalleryUrlForUser(string userId)
		{
			if (userId == null)
				throw new ArgumentNullException("userId");

			return string.Format("{0}/index.aspx?uid={1}", WebSiteUrl, userId);
		}

		#endregion
	}
}
