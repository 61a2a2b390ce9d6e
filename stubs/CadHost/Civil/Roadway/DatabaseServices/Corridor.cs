// Stand-in for the civil layer's corridor (Autodesk.Civil.Roadway.DatabaseServices.Corridor): a road
// model along baselines, which the drawing file gives as objects the corridor owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Corridor : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        private readonly List<Baseline> baselines = new List<Baseline>();

        public string Name { get; set; } = "";

        public BaselineCollection Baselines => new BaselineCollection(baselines);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            baselines.Add((Baseline)child);
        }
    }
}
