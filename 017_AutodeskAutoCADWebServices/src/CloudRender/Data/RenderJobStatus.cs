/*
 * Stages of a cloud render job; in-progress stages are numbered 0–3 and end states 10–13, keeping
 * the two groups in separate ranges.
 */
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.Clients.Nitrogen;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
    public enum RenderJobStatus
    {
        Created = 0,
        Converting = 1,
        Uploading = 2,
        Rendering = 3,

        Completed = 10,
        Failed = 11,
        Cancelled = 12,
        UserLoggedOut = 13,
    }
}
