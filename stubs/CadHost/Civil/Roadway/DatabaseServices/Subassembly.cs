// Stand-in for the civil layer's subassembly (Autodesk.Civil.Roadway.DatabaseServices.Subassembly):
// its names and its parameters, which the drawing file gives as objects it owns.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Subassembly : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        private readonly List<DBObject> parameters = new List<DBObject>();

        public string Name { get; set; } = "";
        public string DisplayName { get; set; } = "";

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
