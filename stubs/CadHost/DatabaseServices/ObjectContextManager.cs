// Stand-in for the CAD host's object context manager of a drawing
// (Autodesk.AutoCAD.DatabaseServices.ObjectContextManager): its context collections by name; the
// annotation scales start with the scale 1:1.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectContextManager
    {
        internal const string AnnotationScales = "ACDB_ANNOTATIONSCALES";

        private readonly Dictionary<string, ObjectContextCollection> collections =
            new Dictionary<string, ObjectContextCollection>(StringComparer.OrdinalIgnoreCase);

        internal ObjectContextManager()
        {
            ObjectContextCollection scales = new ObjectContextCollection(AnnotationScales);
            scales.AddContext(new AnnotationScale { Name = "1:1" });
            collections[AnnotationScales] = scales;
        }

        /// The collection of that name, or null.
        public ObjectContextCollection GetContextCollection(string collectionName) =>
            collections.TryGetValue(collectionName, out ObjectContextCollection collection) ? collection : null;
    }
}
