// Stand-in for the civil layer's assembly applied at a station (Autodesk.Civil.Roadway.DatabaseServices.AppliedAssembly),
// with its applied subassemblies, which the drawing file gives as objects it owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class AppliedAssembly : DBObject
    {
        private readonly List<AppliedSubassembly> applied = new List<AppliedSubassembly>();

        public ObjectId AssemblyId { get; set; }

        public AppliedSubassemblyCollection GetAppliedSubassemblies() => new AppliedSubassemblyCollection(applied);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            applied.Add((AppliedSubassembly)child);
        }
    }
}
