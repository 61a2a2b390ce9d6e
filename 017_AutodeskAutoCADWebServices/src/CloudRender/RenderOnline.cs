/*
 * Sends a render job's converted scene to the cloud in two calls that must come in order.
 * UploadFile finds or creates an "spd" folder at the Nitrogen storage root, uploads the job's
 * local SPD file into it, and stores the user's email notification choice through Neon.
 * RenderImage relies on the folder and file set by that upload: it gets the stored file's URL and
 * submits a RaaS job with one rendering per view.
 */
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.WebServices.Clients;
using Autodesk.AutoCAD.WebServices.Clients.Neon;
using Autodesk.AutoCAD.WebServices.Clients.Nitrogen;
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	internal class RenderOnline
	{
		private RenderJob mRenderJob;

		private NitrogenFolder mSpdFolder;

		private NitrogenFile mSpdFile;

		/// <summary>
		/// Filled by RenderImage and then read while building the scene's file reference.
		/// </summary>
		public string mSpdFileUrl;

		private JavaScriptSerializer mJsSerializer = new JavaScriptSerializer();

		public RenderOnline(RenderJob renderJob)
		{
			if (renderJob == null)
			{
				throw new ArgumentNullException("renderJob");
			}
			this.mRenderJob = renderJob;
		}

		private void CheckSPDFolder()
		{
			NitrogenFolder[] folders = NitrogenClient.ListChildFolders(NitrogenClient.RootFolderId, NitrogenClient.DefaultServiceId, NitrogenClient.DefaultUserId);
			if (folders != null)
			{
				// An existing folder is reused only if its name is exactly "spd"; otherwise a new
				// one is created below.
				this.mSpdFolder = folders.FirstOrDefault<NitrogenFolder>((NitrogenFolder f) => f.Name == "spd");
			}
			if (this.mSpdFolder == null)
			{
				this.mSpdFolder = NitrogenClient.CreateFolder("spd", NitrogenClient.RootFolderId, NitrogenClient.DefaultServiceId, NitrogenClient.DefaultUserId);
			}
			// Reaching this point with null means the folder could neither be found nor created,
			// so the upload cannot go ahead.
			if (this.mSpdFolder == null)
			{
				throw new UploadException();
			}
		}

		public RaaSRendering[] RenderImage()
		{
			this.mSpdFileUrl = NitrogenClient.GetFileUrl(this.mSpdFile.Id, this.mSpdFolder.Id, NitrogenClient.DefaultServiceId, NitrogenClient.DefaultUserId);
			return this.Render();
		}

		private RaaSRendering[] Render()
		{
			// One rendering is built per view. For drawing "a.dwg" with views "Top" and "Front",
			// the renderings are named "a.dwg-Top" and "a.dwg-Front" and write "a.dwg-Top.jpeg"
			// and "a.dwg-Front.jpeg".
			RaaSRendering[] renderings = new RaaSRendering[this.mRenderJob.Setting.Views.Count];
			// A single storage object is shared by every rendering in the job.
			RaaSStorage storage = new RaaSStorage()
			{
				StorageType = RaaSStorageType.Nitrogen,
				Paths = new RaaSStoragePaths()
				{
					StorageFolderUrl = ""
				}
			};
			for (int i = 0; i < this.mRenderJob.Setting.Views.Count; i++)
			{
				string view = this.mRenderJob.Setting.Views[i];
				renderings[i] = new RaaSRendering()
				{
					Scene = this.mRenderJob.DwgFileName,
					Name = string.Format("{0}-{1}", this.mRenderJob.DwgFileName, view),
					RenderCameraName = view,
					RenderPreset = "AcadPreview",
					RenderKernel = RaaSKernelType.RapidRT_PR,
					WorkerType = RaaSWorkerType.Acad,
					ResultFileName = string.Format("{0}-{1}.{2}", this.mRenderJob.DwgFileName, view, "jpeg"),
					Storage = storage,
					GroupId = this.mRenderJob.DwgFileName
				};
			}
			RaaSJob renderJob = new RaaSJob()
			{
				UserInfo = new RaaSUserInfo()
				{
					UserId = WSUtils.GetLoginUserName(),
					UserType = RaaSUserType.Acad
				},
				Description = "acad",
				Scenes = new RaaSScene[] { new RaaSScene()
				{
					// All renderings belong to one scene, which is named after the drawing and
					// points at the uploaded SPD URL.
					Name = this.mRenderJob.DwgFileName,
					FileUri = this.mSpdFileUrl,
					Renderings = renderings
				} }
			};
			// The result of StartRender is returned unchanged.
			return RaaSClient.StartRender(renderJob);
		}

		public void UploadFile()
		{
			this.CheckSPDFolder();
			this.UploadSPDFile();
			string username = WSUtils.GetLoginUserName();
			NeonClient.SetEmailNotification(username, this.mRenderJob.Setting.NotifyByEmail);
		}

		private void UploadSPDFile()
		{
			this.mSpdFile = NitrogenClient.UploadFile(this.mRenderJob.SpdLocalFilePath, null, this.mSpdFolder.Id, NitrogenClient.DefaultServiceId, NitrogenClient.DefaultUserId);
			// A null result from the upload is turned into an UploadException, so callers see a
			// failure instead of a missing file.
			if (this.mSpdFile == null)
			{
				throw new UploadException();
			}
		}
	}
}
