// Stand-in for the civil layer's site (Autodesk.Civil.DatabaseServices.Site): a named group of
// alignments and parcels.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Site : DBObject
    {
        public string Name { get; set; }
    }
}
