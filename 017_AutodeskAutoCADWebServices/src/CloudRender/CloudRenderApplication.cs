/*
 * Hooks the cloud render add-in into AutoCAD's load and unload: loading configures the web
 * services and then starts the InfoCenter manager, and unloading disposes it.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.WebServices.Clients;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	public class CloudRenderApplication : IExtensionApplication
	{
		public CloudRenderApplication()
		{
		}

		void Autodesk.AutoCAD.Runtime.IExtensionApplication.Initialize()
		{
			ServiceConfigurator.Configure();
			InfoCenterManager.Current.Initialize();
		}

		void Autodesk.AutoCAD.Runtime.IExtensionApplication.Terminate()
		{
			InfoCenterManager.Current.Dispose();
		}
	}
}
