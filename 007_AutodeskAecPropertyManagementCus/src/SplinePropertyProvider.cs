/*
 * Describes a spline to the property system: SplineProperties lists two indexed point properties
 * of a Spline, and SplinePropertyProvider serves them. Both take their display name from
 * getLocalizedName, which reads it from the Spline class descriptor, so the object and its
 * provider always show the same name.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Properties of a spline: its control points and its fit points.
    /// </summary>
    public class SplineProperties : _GSimpleObjectProperties<Spline>
    {
        public SplineProperties() : base() { }
        public SplineProperties(object obj) : base(obj) { }
        public SplineProperties(object obj, IObjectProperties parent) : base(obj, parent) { }

        protected override string getLocalString()
        {
            return SplinePropertyProvider.getLocalizedName();
        }

        protected override void addPropertyDescriptors()
        {
            // The descriptor names the Spline members by string, a count member paired with an
            // indexed getter, so these strings must match Spline's member names exactly.
            _GGetVerticesPropertyDescriptorInt<Spline> controlPoints = new _GGetVerticesPropertyDescriptorInt<Spline>("ControlPoints", new LocalizableString(StringResourceManager.GetString("Spline.ControlPoints")));
            controlPoints.MethodGet = "GetControlPointAt";
            controlPoints.MethodCount = "NumControlPoints";
            m_properties.Add(controlPoints);

            // Fit points get a second descriptor of the same kind, paired with the fit-point count
            // and getter; control points are added first, so they come first in m_properties.
            _GGetVerticesPropertyDescriptorInt<Spline> fitPoints = new _GGetVerticesPropertyDescriptorInt<Spline>("FitPoints", new LocalizableString(StringResourceManager.GetString("Spline.FitPoints")));
            fitPoints.MethodGet = "GetFitPointAt";
            fitPoints.MethodCount = "NumFitPoints";
            m_properties.Add(fitPoints);
        }
    }

    public class SplinePropertyProvider : _GSimplePropertyProvider<SplineProperties, Spline>
    {
        public SplinePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider) { }
        public SplinePropertyProvider() : base() { }

        /// <summary>
        /// The spline class's name; the provider and its properties share it.
        /// </summary>
        internal static string getLocalizedName()
        {
            // Looks up the class descriptor of Spline on each call and returns its localized name;
            // nothing is cached here.
            return PropertyUtilities.loadClassDescriptor(typeof(Spline)).LocalName.LocalText;
        }

        protected override string getLocalString()
        {
            return getLocalizedName();
        }
    }
}
