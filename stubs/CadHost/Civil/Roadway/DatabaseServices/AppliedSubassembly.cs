// Stand-in for the civil layer's subassembly applied at a station (Autodesk.Civil.Roadway.DatabaseServices.AppliedSubassembly):
// its origin as station, offset and elevation, and its calculated links, which the drawing file
// gives as objects it owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class AppliedSubassembly : DBObject
    {
        private readonly List<CalculatedLink> links = new List<CalculatedLink>();

        public ObjectId SubassemblyId { get; set; }
        public Point3d OriginStationOffsetElevationToBaseline { get; set; }

        public CalculatedLinkCollection Links => new CalculatedLinkCollection(links);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            links.Add((CalculatedLink)child);
        }
    }
}
