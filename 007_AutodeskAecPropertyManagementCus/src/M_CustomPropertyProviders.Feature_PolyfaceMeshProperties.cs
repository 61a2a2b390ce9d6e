/*
 * Defines the object-properties set for polyface meshes. Its display name comes from sys16
 * resource string 304, and it contributes one descriptor that enumerates the mesh's
 * PolyFaceMeshVertex items under the name "Vertices".
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	/// <summary>
	/// Object properties of a polyface mesh.
	/// 
	/// <para>
	/// Exposes the vertices of the polyface mesh.
	/// </para>
	/// </summary>
    public class PolyfaceMeshProperties 
        : _GSimpleObjectProperties<PolyFaceMesh>
    {
        public PolyfaceMeshProperties() : base(){}
        public PolyfaceMeshProperties(object obj) : base(obj){}
        public PolyfaceMeshProperties(object obj, Autodesk.Aec.PropertyManagement.IObjectProperties parent) : base(obj, parent){}

        protected override string getLocalString()
        {
            LocalizableString locName = new LocalizableString(LocalizableString.CommonResourceDll.sys16, (uint)Constants.IDS_OPM_POLYFACEMESH_NAME);
            return locName.LocalText;
        }
        protected override void addPropertyDescriptors()
        {
            // This is the only descriptor added, so the vertex list is the sole property this set
            // exposes.
            m_properties.Add(new _GEnumVerticesPropertyDescriptor<PolyFaceMesh,PolyFaceMeshVertex>("Vertices", new LocalizableString(StringResourceManager.Vertices)));
        }
        /// <summary>
        /// Internal so that PolyfaceMeshPropertyProvider can reuse the same id, which gives the
        /// provider and this set the same name.
        /// </summary>
        internal enum Constants
        {
            IDS_OPM_POLYFACEMESH_NAME = 304
        }
    }

}
