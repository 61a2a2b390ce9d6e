// Stand-in for the CAD host's architecture layer: a drawing stream's display parameters, a stack of the
// display sets that the pushed display configurations show.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class StreamVector
    {
        private readonly Stack<Autodesk.AutoCAD.DatabaseServices.ObjectId> displaySets = new Stack<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

        public StreamVector(Database database) { }

        /// The display set on top; null when nothing is pushed.
        public Autodesk.AutoCAD.DatabaseServices.ObjectId DisplaySetId => displaySets.Count == 0 ? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null : displaySets.Peek();

        public void PushDisplayParameters(Autodesk.AutoCAD.DatabaseServices.ObjectId displayConfigurationId, Transaction transaction) =>
            displaySets.Push(((DisplayConfiguration)transaction.GetObject(displayConfigurationId, OpenMode.ForRead)).DisplaySetId);

        public void PopDisplayParameters() => displaySets.Pop();
    }
}
