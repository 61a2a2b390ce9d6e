/*
 * Maps a render job status to localized texts: a command label shown in the menu and a progress
 * line.
 */
namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	public static class RenderJobStatusExtensions
	{
		public static string GetCommandMessage(this RenderJobStatus status)
		{
			switch (status)
			{
				case RenderJobStatus.Uploading:
					{
						return LocalResources.RenderJob_Command_Uploading;
					}
				case RenderJobStatus.Rendering:
					{
						return LocalResources.RenderJob_Command_Rendering;
					}
				case RenderJobStatus.Completed:
					{
						return LocalResources.RenderJob_Command_Completed;
					}
				case RenderJobStatus.Failed:
					{
						return LocalResources.RenderJob_Command_Failed;
					}
			}
			// Created and Converting, and any status not listed above, have no command text.
			return LocalResources.Undefined;
		}

		public static string GetProgressMessage(this RenderJobStatus status)
		{
			// The two stages before upload share one "creating" text. Uploading has its own text,
			// and every other status, including Rendering, gets Undefined.
			if (status == RenderJobStatus.Created || status == RenderJobStatus.Converting)
			{
				return LocalResources.RenderJob_Progress_Creating;
			}
			else if (status != RenderJobStatus.Uploading)
			{
				return LocalResources.Undefined;
			}
			return LocalResources.RenderJob_Progress_Uploading;
		}
	}
}
