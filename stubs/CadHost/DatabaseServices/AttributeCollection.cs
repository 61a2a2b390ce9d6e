// Stand-in for the CAD host's attribute list of a block insert (Autodesk.AutoCAD.DatabaseServices.AttributeCollection).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly List<AttributeReference> attributes;

        internal AttributeCollection(List<AttributeReference> attributes) { this.attributes = attributes; }

        public IEnumerator<ObjectId> GetEnumerator() => attributes.Where(a => !a.IsErased).Select(a => a.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
