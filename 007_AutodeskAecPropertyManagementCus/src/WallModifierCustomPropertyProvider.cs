/*
 * Adds three wall-modifier properties to the comparison: whether the modifier's position is
 * measured to the centerline, and the formula descriptions of its start and end elevations. Each
 * descriptor returns null for anything that is not a WallModifier. WallModifierCustomProperties
 * lists the descriptors, WallModifierCustomPropertyProvider exposes the list for pairs of
 * WallModifier objects, and WallModifierCustomProviderFactory registers that provider with
 * type-specific behavior.
 */
using Autodesk.Aec.Arch.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class MeasureToCenterPropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public MeasureToCenterPropertyDescriptor()
        {
            Name = "MeasureToCenter";
            DisplayName = Autodesk.Aec.PropertyManagement.CustomPropertyProviders.StringResourceManager.GetString("Wall.Modifier.MeasureToCenter");
            Description = DisplayName;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// Returns a boxed bool that is true only when XPosition.MeasureToType is Centerline and
        /// false for every other measure-to type. As a result, two modifiers measured to different
        /// non-center references compare equal here.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (obj is Autodesk.Aec.Arch.DatabaseServices.WallModifier)
            {
                Autodesk.Aec.Arch.DatabaseServices.WallModifier wallModifier = obj as WallModifier;
                return (wallModifier.XPosition.MeasureToType == Autodesk.Aec.DatabaseServices.CurveXMeasureToType.Centerline);
            }
            return null;
        }

        #endregion
    }

    public class EndElevationOffsetPropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public EndElevationOffsetPropertyDescriptor()
        {
            Name = "EndElevationOffset";
            DisplayName = Autodesk.Aec.PropertyManagement.CustomPropertyProviders.StringResourceManager.GetString("Wall.Modifier.EndElevationOffset");
            Description = DisplayName;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// The end elevation is compared by its formula description text, not by a numeric value,
        /// so two modifiers whose descriptions match are equal here.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (obj is Autodesk.Aec.Arch.DatabaseServices.WallModifier)
            {
                Autodesk.Aec.Arch.DatabaseServices.WallModifier wallModifier = obj as WallModifier;
                return (wallModifier.EndElevation.FormulaDescription);
            }
            return null;
        }

        #endregion
    }

    public class StartElevationOffsetPropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public StartElevationOffsetPropertyDescriptor()
        {
            Name = "StartElevationOffset";
            DisplayName = Autodesk.Aec.PropertyManagement.CustomPropertyProviders.StringResourceManager.GetString("Wall.Modifier.StartElevationOffset");
            Description = DisplayName;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// Same rule as the end offset, reading StartElevation instead.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (obj is Autodesk.Aec.Arch.DatabaseServices.WallModifier)
            {
                Autodesk.Aec.Arch.DatabaseServices.WallModifier wallModifier = obj as WallModifier;
                return (wallModifier.StartElevation.FormulaDescription);
            }
            return null;
        }

        #endregion
    }


    public class WallModifierCustomProperties : _GSimpleObjectProperties<Autodesk.Aec.Arch.DatabaseServices.WallModifier>
    {
        internal enum Constants : int
        {
            AECAA_STR_DISPLAYNAME_AECDBWALL_WALL = 14776
        }
        public WallModifierCustomProperties()
            : base()
        { }
        public WallModifierCustomProperties(object obj)
            : base(obj)
        { }
        public WallModifierCustomProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        { }

        protected override string getLocalString()
        {
            // Uses the same Wall.Modifier string as the provider's caption, so the list and the
            // provider carry the same label.
            return Autodesk.Aec.PropertyManagement.CustomPropertyProviders.StringResourceManager.GetString("Wall.Modifier");
        }

        /// <summary>
        /// The measure-to-center descriptor is added first, then the end and start elevation
        /// offsets, which fixes their order in m_properties.
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new MeasureToCenterPropertyDescriptor());
            m_properties.Add(new EndElevationOffsetPropertyDescriptor());
            m_properties.Add(new StartElevationOffsetPropertyDescriptor());
        }
    }

    public class WallModifierCustomPropertyProvider : _GSimplePropertyProvider<WallModifierCustomProperties, Autodesk.Aec.Arch.DatabaseServices.WallModifier>
    {
        /// <summary>
        /// Passes false and true to the base like MemberComponentPropertyProvider, while the
        /// parameterless constructor uses the base defaults.
        /// </summary>
        public WallModifierCustomPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true)
        {}
        public WallModifierCustomPropertyProvider()
            : base()
        { }

        protected override string getLocalString()
        {
            return Autodesk.Aec.PropertyManagement.CustomPropertyProviders.StringResourceManager.GetString("Wall.Modifier");
        }
    }

    public class WallModifierCustomProviderFactory : _GPropertyProviderFactory<WallModifierCustomPropertyProvider, Autodesk.Aec.Arch.DatabaseServices.WallModifier>
    {
        /// <summary>
        /// TypeSpecific behavior, as with the member-component and trace factories.
        /// </summary>
        public WallModifierCustomProviderFactory()
            : base(PropertyCollectionBehaviorType.TypeSpecific)
        { }
    }
}
