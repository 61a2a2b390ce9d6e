// Stand-in for the CAD host's architecture layer: a drawing stream's display parameters, a stack of the
// display sets that the pushed display configurations show.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class StreamVector
    {
        private readonly Stack<ObjectId> displaySets = new Stack<ObjectId>();

        public StreamVector(Database database) { }

        /// The display set on top; null when nothing is pushed.
        public ObjectId DisplaySetId => displaySets.Count == 0 ? ObjectId.Null : displaySets.Peek();

        public void PushDisplayParameters(ObjectId displayConfigurationId, Transaction transaction) =>
            displaySets.Push(((DisplayConfiguration)transaction.GetObject(displayConfigurationId, OpenMode.ForRead)).DisplaySetId);

        public void PopDisplayParameters() => displaySets.Pop();
    }
}
