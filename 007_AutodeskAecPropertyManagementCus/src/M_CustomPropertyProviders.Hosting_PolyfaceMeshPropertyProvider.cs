using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	/// <summary>
	/// Base for descriptors that read a single value from a PolyFaceMesh. Subclasses supply
	/// getValue.
	/// </summary>
	public abstract class PolyfaceMeshDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		protected abstract object getValue(PolyFaceMesh acadPolyfaceMesh);
		public PolyfaceMeshDescriptor() : base()
		{
			// The descriptor is its own value provider, so getPropertyValue below is the entry
			// point.
			ValueProvider = this;
		}
        #region Members of IPropertyValueProvider interface
		/// <summary>
		/// Retrieve the property value from the polyface mesh object.
		/// </summary>
		/// <param name="obj">Presumedly a polyface mesh.</param>
		/// <returns>The polyface mesh property value.</returns>
		/// <remarks>
		/// Normal case acadPolyfaceMesh != null.  Only abnormal cases would
		/// be acadPolyfaceMesh == null.
		/// </remarks>
        public virtual object getPropertyValue(object obj)
        {
            // Input that fails the class check yields null and never reaches getValue.
            if (!ClassValidator.isDerivedFrom(obj, supportedClassType()))
            {
                return null;
            }
            PolyFaceMesh acadPolyfaceMesh = obj as PolyFaceMesh;
            return getValue(acadPolyfaceMesh);
        }
        public System.Type supportedClassType()
        {
            return typeof(PolyFaceMesh);
        }
		#endregion
	}
}
