/*
 * Extends the grid UV property provider with one more descriptor, appended to the inherited set
 * through the shared m_properties list.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Interop;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.BuildingMgd;
using Autodesk.Aec.BuildingMgd.BuildingComponents;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
  public class GridUvwProperties : GridUvProperties
  {
    #region Constructors

    public GridUvwProperties()
      : base()
    {
    }

    public GridUvwProperties( object obj )
      : base( obj )
    {
    }

    public GridUvwProperties( object obj, IObjectProperties parent )
      : base( obj, parent )
    {
    }
    #endregion

    protected override void addPropertyDescriptors()
    {
      // Calling the base first puts the inherited descriptors in m_properties ahead of the added
      // one.
      base.addPropertyDescriptors();

      m_properties.Add( new GridUvwBaysZDescriptor() );
    }
  }
}
