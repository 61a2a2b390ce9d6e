using System;
using Autodesk.AutoCAD.DatabaseServices;
using AcadHatch = Autodesk.AutoCAD.Interop.Common.AcadHatch;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// A hatch's location: its pattern origin, in its plane at its elevation.
    /// </summary>
    public class LocationDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public LocationDescriptor()
        {
            Name = "Location";
            DisplayName = StringResourceManager.GetString("Location");
            Description = DisplayName;
            UnitType = BuiltinType.Distance;
            EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.Read);
            ValueProvider = this;
        }

        /// <summary>
        /// Objects that are not hatches give null.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (!ClassValidator.isDerivedFrom(obj, supportedClassType()))
                return null;

            Hatch hatch = obj as Hatch;
            return new Autodesk.AutoCAD.Geometry.Point3d(hatch.Origin.X, hatch.Origin.Y, hatch.Elevation);
        }

        public Type supportedClassType()
        {
            return typeof(Hatch);
        }
    }

    /// <summary>
    /// Reads the COM property "Origin": the pattern origin as an array of two numbers.
    /// </summary>
    public class HatchOriginPropertyDescriptor : _GCOMPropertyDescriptor<Hatch, AcadHatch>
    {
        public HatchOriginPropertyDescriptor()
            : base("Origin", new LocalizableString(StringResourceManager.GetString("Hatch.Origin")), BuiltinType.Distance, UserInterfaceEditorType.Read) { }
    }

    /// <summary>
    /// Reads the COM property "GradientColor1".
    /// </summary>
    public class HatchGradientColor1PropertyDescriptor : _GCOMPropertyDescriptor<Hatch, AcadHatch>
    {
        public HatchGradientColor1PropertyDescriptor()
            : base("GradientColor1", new LocalizableString(StringResourceManager.GetString("Hatch.GradientColor1")), BuiltinType.NONE, UserInterfaceEditorType.Read) { }
    }

    /// <summary>
    /// Reads the COM property "GradientColor2".
    /// </summary>
    public class HatchGradientColor2PropertyDescriptor : _GCOMPropertyDescriptor<Hatch, AcadHatch>
    {
        public HatchGradientColor2PropertyDescriptor()
            : base("GradientColor2", new LocalizableString(StringResourceManager.GetString("Hatch.GradientColor2")), BuiltinType.NONE, UserInterfaceEditorType.Read) { }
    }

    /// <summary>
    /// Reads the COM property "GradientCentered".
    /// </summary>
    public class HatchGradientIsCenteredPropertyDescriptor : _GCOMPropertyDescriptor<Hatch, AcadHatch>
    {
        public HatchGradientIsCenteredPropertyDescriptor()
            : base("GradientCentered", new LocalizableString(StringResourceManager.GetString("Hatch.GradientCentered")), BuiltinType.NONE, UserInterfaceEditorType.YesNoComboBox) { }
    }
}
