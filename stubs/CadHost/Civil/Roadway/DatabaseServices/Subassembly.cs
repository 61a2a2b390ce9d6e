// Stand-in for the CAD host's civil subassembly (Autodesk.Civil.Roadway.DatabaseServices.Subassembly).
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Subassembly : Entity
    {
        private SubassemblyGenerator generator;

        /// The assembly it is attached to; null for a detached one.
        public ObjectId AssemblyId { get; set; }

        /// What makes its geometry; reading it throws for a subassembly that has none.
        public SubassemblyGenerator GeometryGenerator
        {
            get
            {
                if (generator == null)
                    throw new InvalidOperationException("The subassembly has no geometry generator.");
                return generator;
            }
            set { generator = value; }
        }
    }
}
