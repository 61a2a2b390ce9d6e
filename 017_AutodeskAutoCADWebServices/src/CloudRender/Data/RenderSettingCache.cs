namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	// A group of settings that is associated with a drawing.
	// This class has not been made into a singleton, however, RenderSettingCacheManager
	// should be used to access a drawing's cached settings.
	public class RenderSettingCache
	{
		/// <summary>
		/// RenderSettingEditor fills Setting on first use and updates LastSelectedView on every
		/// selection.
		/// </summary>
		public RenderSetting Setting { get; set; }
		public RenderViewOption LastSelectedView { get; set; }
	}
}
