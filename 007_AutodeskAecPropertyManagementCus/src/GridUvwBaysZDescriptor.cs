using Autodesk.Aec.BuildingMgd.BuildingComponents;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Descriptor to provide the NumberBaysZ value.
    /// </summary>
    public class GridUvwBaysZDescriptor : BaysDescriptor
    {
        /// <summary>
        /// Constructor. Uses the base class constructor to do all the work
        /// </summary>
        public GridUvwBaysZDescriptor()
            : base("NumberBaysZ", StringResourceManager.GetString("Grid.NumberBaysZ")) {}

        /// <summary>
        /// Overrides BaysDescriptor::getPropertyValue
        /// </summary>
        /// <param name="obj">GridUvw to get number of bays from</param>
        /// <returns>The number of bays</returns>
        public override object getPropertyValue(object obj)
        {
            if (obj is GridUvw)
            {
                GridUvw gridUvw = obj as GridUvw;
                // The bay count is the W parameter count minus one.
                return (gridUvw.WParameters.Count - 1);
            }
            return null;
        }
    }
}
