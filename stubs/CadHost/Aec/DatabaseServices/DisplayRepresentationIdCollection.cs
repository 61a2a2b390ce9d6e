// Stand-in for the CAD host's architecture layer: a list of display representation ids.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplayRepresentationIdCollection : IEnumerable
    {
        private readonly List<Autodesk.AutoCAD.DatabaseServices.ObjectId> ids;

        internal DisplayRepresentationIdCollection(IEnumerable<Autodesk.AutoCAD.DatabaseServices.ObjectId> ids) { this.ids = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>(ids); }

        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }
}
