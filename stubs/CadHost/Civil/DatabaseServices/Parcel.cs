// Stand-in for the civil layer's parcel (Autodesk.Civil.DatabaseServices.Parcel). It is drawn
// with the entities the drawing file gives as objects it owns, and explodes into an insert of an
// anonymous block of those pieces.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Parcel : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        internal override bool IsDrawnWithPieces => true;
    }
}
