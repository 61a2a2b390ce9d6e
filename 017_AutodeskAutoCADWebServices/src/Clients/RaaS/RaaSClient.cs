/*
 * Client for a rendering service. It posts a rendering job as JSON, queries job status by id, and
 * cancels a job, each through a URL built on the static ServiceUrl and signed by
 * CreateSignedRequest. GetRenderingResponse reads every reply with status OK as JSON into
 * RaaSResponse. The public methods return its Renderings only when IsSuccess is set, and null
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;

using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
	public class RaaSClient : OAuthClientBase
	{
		#region Properties

		public static string ServiceUrl { get; set; }

		#endregion

		#region Serializer & Deserializer

		/// <summary>
		/// Both serializers are created once, at class initialisation, and reused across calls.
		/// </summary>
		static DataContractJsonSerializer mRenderingJobSerializer = new DataContractJsonSerializer(typeof(RaaSJob));
		static DataContractJsonSerializer mRenderingResponseSerializer = new DataContractJsonSerializer(typeof(RaaSResponse));

		#endregion

		#region Request & Response

		private static RaaSResponse GetRenderingResponse(HttpWebRequest request)
		{
			using (var response = request.GetResponse() as HttpWebResponse)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					using (var stream = response.GetResponseStream())
					{
						return mRenderingResponseSerializer.ReadObject(stream) as RaaSResponse;
					}
				}
				else
				{
					throw new HttpWebRequestException(response);
				}
			}
		}

		#endregion

		#region APIs

		private static RaaSResponse InvokeStartRender(RaaSJob renderingJob)
		{
			if (renderingJob == null)
				throw new ArgumentNullException("renderingJob");

			var url = ServiceUrl + "/render.ashx";
			var method = HttpMethod.Post;
		
			var request = CreateSignedRequest(method, url, null);
			request.ContentType = "application/json";
			// Turning off Expect: 100-continue makes the JSON body go out at once instead of
			// waiting for the server's interim reply.
			request.ServicePoint.Expect100Continue = false;
			request.Timeout = 45 * 60 * 1000; // 45 minutes

			// The body must be written and the request stream closed before GetResponse is called,
			// which is why this block comes before GetRenderingResponse.
			using (var stream = request.GetRequestStream())
			{
				mRenderingJobSerializer.WriteObject(stream, renderingJob);
			}

			return GetRenderingResponse(request);
		}

		private static RaaSResponse InvokeQueryStatus(string[] ids)
		{
			if (ids == null)
				throw new ArgumentNullException("ids");
			if (ids.Length == 0)
				throw new ArgumentException("ids");

			var url = string.Format("{0}/query.ashx", ServiceUrl);
			var method = HttpMethod.Get;

			// For ids {"a","b"}, the pairs are id=a,b and type=job. They are handed to
			// CreateSignedRequest for signing.
			var parameters = new Dictionary<string, string>
			{
				{ "id", string.Join(",", ids) },
				{ "type", "job" }
			};

			var request = CreateSignedRequest(method, url, parameters);
			return GetRenderingResponse(request);
		}

		private static RaaSResponse InvokeCancel(string id)
		{
			if (id == null)
				throw new ArgumentNullException("id");

			// Here the parameters sit in the URL itself, and CreateSignedRequest appends the auth
			// string after them.
			var url = string.Format("{0}/cancel.ashx?job_id={1}&type=job", ServiceUrl, id);
			var method = HttpMethod.Get;

			var request = CreateSignedRequest(method, url, null);
			return GetRenderingResponse(request);
		}

		#endregion

		#region Render APIs

		public static RaaSRendering[] StartRender(RaaSJob renderingJob)
		{
			var response = InvokeStartRender(renderingJob);
			return response == null || !response.IsSuccess ? null : response.Renderings;
		}

		public static RaaSRendering[] QueryStatus(string[] ids)
		{
			var response = InvokeQueryStatus(ids);
			return response == null || !response.IsSuccess ? null : response.Renderings;
		}

		/// <summary>
		/// Renderings whose Id is null are dropped. If none remain, the empty array makes
		/// InvokeQueryStatus throw ArgumentException.
		/// </summary>
		public static RaaSRendering[] QueryStatus(RaaSRendering[] renderings)
		{
			if (renderings == null)
				throw new ArgumentNullException("renderings");

			var response = InvokeQueryStatus(
				renderings.Where(r => r.Id != null)
				.Select(r => r.Id.ToString()).ToArray()
			);

			return response == null || !response.IsSuccess ? null : response.Renderings;
		}

		#endregion
	}
}
