/*
 * Enum sets for the rendering-service data types; the data classes read the members back from text
 * by name and also send them as text or numbers.
 */
using Autodesk.AutoCAD.WebServices.Clients.RaaS;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    public enum RaaSStorageType { Unknown, Nitrogen, S3, NFS }

    /// <summary>
    /// Acad is pinned to 5, so values 3 and 4 have no name here.
    /// </summary>
    public enum RaaSUserType { Unknown, Neon, HS, Acad = 5}

    public enum RaaSWorkerType { Unkown, Neon, HS, HS_Thumb, BlueGlue, Acad = 5} 

    public enum RaaSRenderSetting { Unkown, Draft }

    public enum RaaSStatus
    {
        Unknown,
        Queued,
        InProgress,
        Complete,
        Canceled,
        Error
    }

    /// <summary>
    /// Unknown is 0; the two kernels are pinned to 2 and 3, leaving 1 unnamed.
    /// </summary>
    public enum RaaSKernelType
    {
        Unknown,
        RapidRT_Native = 2,
        RapidRT_PR = 3
    }
}
