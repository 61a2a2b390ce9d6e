// Stand-in for the civil layer's subassembly (Autodesk.Civil.Roadway.DatabaseServices.Subassembly):
// its names, its assembly, its geometry generator, and its parameters, which the drawing file gives
// as objects it owns.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Subassembly : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        private readonly List<DBObject> parameters = new List<DBObject>();
        private SubassemblyGenerator generator;

        public string Name { get; set; } = "";
        public string DisplayName { get; set; } = "";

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

        public ParamBoolCollection ParamsBool => new ParamBoolCollection(parameters.OfType<ParamBool>().ToList());
        public ParamDoubleCollection ParamsDouble => new ParamDoubleCollection(parameters.OfType<ParamDouble>().ToList());
        public ParamLongCollection ParamsLong => new ParamLongCollection(parameters.OfType<ParamLong>().ToList());
        public ParamStringCollection ParamsString => new ParamStringCollection(parameters.OfType<ParamString>().ToList());

        internal override void Own(DBObject child)
        {
            base.Own(child);
            parameters.Add(child);
        }
    }
}
