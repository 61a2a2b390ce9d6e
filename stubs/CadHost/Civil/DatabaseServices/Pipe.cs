// Stand-in for the civil layer's pipe (Autodesk.Civil.DatabaseServices.Pipe). It is drawn
// with the entities the drawing file gives as objects it owns, and explodes into an insert of an
// anonymous block of those pieces.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Pipe : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        internal override bool IsDrawnWithPieces => true;
    }
}
