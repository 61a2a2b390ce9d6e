namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
using Autodesk.AutoCAD.DatabaseServices;

	/// <summary>
	/// Property provider for the polyface mesh object.
	/// 
	/// <para>
	/// Uses PolyfaceMeshProperties as its object properties.
	/// </para>
	/// </summary>

	public class PolyfaceMeshPropertyProvider 
		: _GSimplePropertyProvider<PolyfaceMeshProperties, PolyFaceMesh>
	{
		/// <summary>
		/// Constructor arguments are passed on to the base provider unchanged.
		/// </summary>
		public PolyfaceMeshPropertyProvider(object obj1, object obj2, 
			Autodesk.Aec.PropertyManagement.IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider)
		{
		}
		
		public PolyfaceMeshPropertyProvider() : base()
		{
		}
        
/// <summary>
/// Retrieves the name for this propertyprovider (one entry in the PropertyBrowser tree)
/// </summary>
protected override string getLocalString()
{
    // Shares the resource id with PolyfaceMeshProperties, so the tree entry and the property group
    // show the same text.
    LocalizableString locName = new LocalizableString(LocalizableString.CommonResourceDll.sys16, (uint)PolyfaceMeshProperties.Constants.IDS_OPM_POLYFACEMESH_NAME);
    return locName.LocalText;
}
	}
}
