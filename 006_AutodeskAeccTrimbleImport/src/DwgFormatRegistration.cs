/*
 * Maps each supported AutoCAD and Civil 3D object type to the translator that converts it.
 * RegisterTranslators fills the C3DImporter's factory, and C3DImporter.Import calls it when the
 * factory is empty. UnregisterTranslators removes the same types again. Objects whose runtime type
 * has no entry here get no translator in importExecute.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Road = Autodesk.Civil.Roadway.DatabaseServices;
using Lan = Autodesk.Civil.DatabaseServices;
using NE = Autodesk.Civil.DatabaseServices;


namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Import optimized for C3D only.
    /// </summary>
    public class DwgFormatRegistration
    {
        /// <summary>
        /// Each call adds one entry, keyed by the exact Type. A type left out here is not
        /// translated during the second pass.
        /// </summary>
        public static void RegisterTranslators(C3DImporter importer)
        {
            // Each key is the exact runtime type that importExecute looks up, so subclasses need
            // entries of their own.
            importer.RegisterTranslator(typeof(DBPoint), new DwgDbPointTranslator());

            // The lightweight, 2D and 3D polylines are separate types, and each gets its own
            // translator.
            importer.RegisterTranslator(typeof(Polyline), new DwgPolylineTranslator());
            importer.RegisterTranslator(typeof(Polyline2d), new DwgPolyline2dTranslator());
            importer.RegisterTranslator(typeof(Polyline3d), new DwgPolyline3dTranslator());

            // Lines, 3D faces and multilines.
            importer.RegisterTranslator(typeof(Line), new DwgLineTranslator());
            importer.RegisterTranslator(typeof(Face), new DwgFaceTranslator());
            importer.RegisterTranslator(typeof(Mline), new DwgMLineTranslator());

            // The curved primitives: arc, circle and ellipse.
            importer.RegisterTranslator(typeof(Arc), new DwgArcTranslator());
            importer.RegisterTranslator(typeof(Circle), new DwgCircleTranslator());
            importer.RegisterTranslator(typeof(Ellipse), new DwgEllipseTranslator());

            // Hatches get their own translator.
            importer.RegisterTranslator(typeof(Hatch), new DwgHatchTranslator());


            // Block references are translated in the second pass. The block definitions they use
            // are created earlier, in importInitialize.
            importer.RegisterTranslator(typeof(BlockReference), new DwgBlockReferenceTranslator());

            // Single-line text, multiline text and leaders.
            importer.RegisterTranslator(typeof(DBText), new DwgTextTranslator());
            importer.RegisterTranslator(typeof(MText), new DwgMTextTranslator());
            importer.RegisterTranslator(typeof(Leader ), new DwgLeaderTranslator());

            // Attribute definitions and attribute references use different translators.
            importer.RegisterTranslator(typeof(AttributeDefinition), new DwgAttributeTranslator());
            importer.RegisterTranslator(typeof(AttributeReference), new DwgAttributeReferenceTranslator());

            importer.RegisterTranslator(typeof(Spline), new DwgSplineTranslator());

            // Trace, solid, xline and ray each have their own translator.
            importer.RegisterTranslator(typeof(Trace), new DwgTraceTranslator());
            importer.RegisterTranslator(typeof(Solid), new DwgSolidTranslator());
            importer.RegisterTranslator(typeof(Xline), new DwgXlineTranslator());
            importer.RegisterTranslator(typeof(Ray), new DwgRayTranslator());

            // Proxy objects for unsupported objects.
            importer.RegisterTranslator(typeof(ProxyEntity), new DwgProxyTranslator());

            // Civil3D
            importer.RegisterTranslator(typeof(Lan.Alignment), new DwgAlignmentObjectTranslator());
            // C3DImporter.Import configures this corridor translator through static flags, and
            // importInitialize sets its static corridor count.
            importer.RegisterTranslator(typeof(Road.Corridor), new DwgCorridorObjectTranslator());
            importer.RegisterTranslator(typeof(Lan.PointEntity), new DwgPointEntityObjectTranslator());

            // Generic
            importer.RegisterTranslator(typeof(Lan.TinSurface), new DwgGenericCivilObjectTranslator());
            // This type and the six other Civil 3D types that follow all share the generic
            // translator class, each through a separate instance.
            importer.RegisterTranslator(typeof(Lan.ProfileView), new DwgGenericCivilObjectTranslator());
            importer.RegisterTranslator(typeof(Lan.Profile), new DwgGenericCivilObjectTranslator());
            importer.RegisterTranslator(typeof(Lan.Parcel), new DwgGenericCivilObjectTranslator());
            importer.RegisterTranslator(typeof(Lan.ParcelSegment), new DwgGenericCivilObjectTranslator());
            importer.RegisterTranslator(typeof(NE.Pipe), new DwgGenericCivilObjectTranslator());
            importer.RegisterTranslator(typeof(NE.Structure), new DwgGenericCivilObjectTranslator());
        }

        /// <summary>
        /// Undoes RegisterTranslators, type by type. The types listed must match the registered
        /// ones for the factory to end up empty.
        /// </summary>
        public static void UnregisterTranslators(C3DImporter importer)
        {
            // Removes the basic point, polyline and line types.
            importer.UnregisterTranslator(typeof(DBPoint));
            importer.UnregisterTranslator(typeof(Polyline));
            importer.UnregisterTranslator(typeof(Polyline2d));
            importer.UnregisterTranslator(typeof(Polyline3d));
            importer.UnregisterTranslator(typeof(Line));
            importer.UnregisterTranslator(typeof(Face));
            importer.UnregisterTranslator(typeof(Mline));

            // Removes the curves and hatches.
            importer.UnregisterTranslator(typeof(Circle));
            importer.UnregisterTranslator(typeof(Arc));
            importer.UnregisterTranslator(typeof(Ellipse));
            importer.UnregisterTranslator(typeof(Hatch));

            // Removes block references and the text and attribute types.
            importer.UnregisterTranslator(typeof(BlockReference));

            importer.UnregisterTranslator(typeof(DBText));
            importer.UnregisterTranslator(typeof(MText));
            importer.UnregisterTranslator(typeof(Leader));
            importer.UnregisterTranslator(typeof(AttributeDefinition));
            importer.UnregisterTranslator(typeof(AttributeReference));

            // Removes spline, trace, solid, xline and ray.
            importer.UnregisterTranslator(typeof(Spline));
            importer.UnregisterTranslator(typeof(Trace));
            importer.UnregisterTranslator(typeof(Solid));
            importer.UnregisterTranslator(typeof(Xline));
            importer.UnregisterTranslator(typeof(Ray));

            // Removes proxy entities.
            importer.UnregisterTranslator(typeof(ProxyEntity));

            // Civil 3D
            importer.UnregisterTranslator(typeof(Lan.Alignment));
            // Removes the Civil 3D types handled by the specific translators.
            importer.UnregisterTranslator(typeof(Road.Corridor));
            importer.UnregisterTranslator(typeof(Lan.PointEntity));

            // Generic
            importer.UnregisterTranslator(typeof(Lan.TinSurface));
            // Removes the generic Civil 3D types.
            importer.UnregisterTranslator(typeof(Lan.ProfileView));
            importer.UnregisterTranslator(typeof(Lan.Profile));
            importer.UnregisterTranslator(typeof(Lan.Parcel));
            importer.UnregisterTranslator(typeof(Lan.ParcelSegment));
            importer.UnregisterTranslator(typeof(NE.Pipe));
            importer.UnregisterTranslator(typeof(NE.Structure));
        }
    }
}
