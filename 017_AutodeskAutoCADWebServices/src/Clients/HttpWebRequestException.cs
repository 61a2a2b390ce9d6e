/*
 * Exception raised by the web clients when a response arrives with a status other than OK. It
 * keeps that HttpWebResponse so callers can inspect the status and headers.
 */
using System;
using System.Runtime.Serialization;
using System.Net;

namespace Autodesk.AutoCAD.WebServices.Clients
{
	[Serializable]
	public class HttpWebRequestException : Exception
	{
		public HttpWebResponse Response { get; private set; }

		public HttpWebRequestException() {}

		public HttpWebRequestException(HttpWebResponse response)
		{
			Response = response;
		}

		protected HttpWebRequestException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
