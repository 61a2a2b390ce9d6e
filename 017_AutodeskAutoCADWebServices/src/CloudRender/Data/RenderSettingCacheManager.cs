using System;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	/// <summary>
	/// Keeps the cache for one drawing at a time.
	/// </summary>
	public class RenderSettingCacheManager
	{
		private static Document mDocument;
		private static RenderSettingCache mCachedSetting;

		public static RenderSettingCache GetCachedSettings(Document doc)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("doc");
			}

			// Reset the cached settings if a different drawing is being rendered.
			if (doc != mDocument)
			{
				mCachedSetting = new RenderSettingCache();
				mDocument = doc;
			}
			return mCachedSetting;
		}
	}
}
