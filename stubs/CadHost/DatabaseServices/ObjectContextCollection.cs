// Stand-in for the CAD host's collection of object contexts of one kind
// (Autodesk.AutoCAD.DatabaseServices.ObjectContextCollection), looked up by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectContextCollection : IEnumerable<ObjectContext>
    {
        private readonly List<ObjectContext> contexts = new List<ObjectContext>();

        internal ObjectContextCollection(string name) { Name = name; }

        public string Name { get; }

        /// The context of that name, or null.
        public ObjectContext GetContext(string name) => contexts.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        public void AddContext(ObjectContext context)
        {
            context.CollectionName = Name;
            contexts.Add(context);
        }

        public IEnumerator<ObjectContext> GetEnumerator() => contexts.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
