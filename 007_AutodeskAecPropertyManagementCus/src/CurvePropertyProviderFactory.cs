/*
 * Registers generic provider factories for Point3d values and Curve entities, each built from the
 * _GPropertyProviderFactory template with _GGenericPropertyProvider and the Generic behavior,
 * unlike the type-specific factories elsewhere.
 */
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class Point3dPropertyProviderFactory : _GPropertyProviderFactory<_GGenericPropertyProvider<Autodesk.AutoCAD.Geometry.Point3d>, Autodesk.AutoCAD.Geometry.Point3d>
    {
        public Point3dPropertyProviderFactory()
            : base(PropertyCollectionBehaviorType.Generic)
        {}
    }
    public class CurvePropertyProviderFactory : _GPropertyProviderFactory<_GGenericPropertyProvider<Autodesk.AutoCAD.DatabaseServices.Curve>, Autodesk.AutoCAD.DatabaseServices.Curve>
    {
        public CurvePropertyProviderFactory()
            : base(PropertyCollectionBehaviorType.Generic)
        {}
    }
}
