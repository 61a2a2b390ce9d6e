// Stand-in for the civil layer's baseline region (Autodesk.Civil.Roadway.DatabaseServices.BaselineRegion):
// a station range and the assemblies applied in it, which the drawing file gives as objects the
// region owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class BaselineRegion : DBObject
    {
        private readonly List<AppliedAssembly> applied = new List<AppliedAssembly>();

        public double StartStation { get; set; }
        public double EndStation { get; set; }

        public AppliedAssemblyCollection AppliedAssemblies => new AppliedAssemblyCollection(applied);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            applied.Add((AppliedAssembly)child);
        }
    }
}
