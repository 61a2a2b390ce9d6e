// Stand-in for the civil layer's pipe (Autodesk.Civil.DatabaseServices.Pipe). It is drawn
// with the entities the drawing file gives as objects it owns, and explodes into an insert of an
// anonymous block of those pieces.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Pipe : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        private readonly List<Autodesk.AutoCAD.DatabaseServices.Entity> pieces = new List<Autodesk.AutoCAD.DatabaseServices.Entity>();

        public override void Explode(DBObjectCollection entitySet)
        {
            entitySet.Add(new BlockReference(pieces));
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            pieces.Add((Autodesk.AutoCAD.DatabaseServices.Entity)child);
        }
    }
}
