/*
 * Exception type used to signal that cloud storage could not supply the SPD folder or store the
 * uploaded file.
 */
using System;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	public class UploadException : System.Exception
	{
		public UploadException()
		{
		}

		public UploadException(string errMsg) : base(errMsg)
		{
		}

		public UploadException(string errMsg, System.Exception innerException) : base(errMsg, innerException)
		{
		}
	}
}
