// Stand-in for the CAD host's civil profile view (Autodesk.Civil.DatabaseServices.ProfileView).
namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileView : Graph
    {
    }
}
