/*
 * Connects NestedGridDivisionRepeat objects to the property system. The factory creates
 * DivisionRepeatPropertyProvider, which takes DivisionRepeatObjectProperties as its property set.
 * The provider uses the same NestedGrid.DivisionRepeat caption as that class.
 */
using System;
using System.Text;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class DivisionRepeatPropertyProvider : Autodesk.Aec.PropertyManagement._GSimplePropertyProvider<DivisionRepeatObjectProperties, Autodesk.Aec.DatabaseServices.NestedGridDivisionRepeat>
    {
        /// <summary>
        /// Passes false and true as the base constructor's extra flags, matching
        /// DimensionPropertyProvider.
        /// </summary>
        public DivisionRepeatPropertyProvider(Object obj1, Object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true)
        {
        }

        public DivisionRepeatPropertyProvider()
            : base()
        {
        }

        protected override string getLocalString()
        {
            return StringResourceManager.GetString("NestedGrid.DivisionRepeat");
        }
    }

    public class DivisionRepeatProviderFactory : Autodesk.Aec.PropertyManagement._GPropertyProviderFactory<DivisionRepeatPropertyProvider, Autodesk.Aec.DatabaseServices.NestedGridDivisionRepeat>
    {

        /// <summary>
        /// Uses the category behavior like the Dimension factory, but keeps the base validity check
        /// because isValid is not overridden here.
        /// </summary>
        public DivisionRepeatProviderFactory() : base(PropertyCollectionBehaviorType.category) { }

    }
}
