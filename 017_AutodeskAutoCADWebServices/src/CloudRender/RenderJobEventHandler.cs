/*
 * Event signature for render-job notifications, carrying a RenderJobEventArgs payload.
 */
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
    public delegate void RenderJobEventHandler(object sender, RenderJobEventArgs e);
}
