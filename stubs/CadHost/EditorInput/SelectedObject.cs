// Stand-in for the CAD host's selected object (Autodesk.AutoCAD.EditorInput.SelectedObject): an object
// and the graphics marker of the part of it that was picked (0 for the object as a whole).
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectedObject
    {
        public SelectedObject(ObjectId id, IntPtr gsMarker)
        {
            ObjectId = id;
            GraphicsSystemMarker = gsMarker;
        }

        public ObjectId ObjectId { get; }
        public IntPtr GraphicsSystemMarker { get; }
    }
}
