using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
  /// <summary>
  /// Wraps one attribute of a pressure part. It keeps both the attribute and the part, because the
  /// value and the visibility are read through the part and not through the attribute alone.
  /// </summary>
  public class PressurePartProperty
  {
    // fields
    private CivilAttribute m_attribute;
    private PressurePart m_pressurePart;
    // constructors
    internal PressurePartProperty (CivilAttribute attribute, PressurePart pressurePart)
    {
      m_attribute = attribute;
      m_pressurePart = pressurePart;
    }

    // properties
    //
    // Summary:
    //     Gets the ID.
    //
    // Returns:
    //     An unsigned value containing the ID.
    public uint Id {
      // GC.KeepAlive keeps this wrapper reachable until the attribute read has finished; the other
      // getters follow the same pattern.
      get { uint rvUint = m_attribute.AttributeId; GC.KeepAlive(this); return rvUint; }
    }
    //
    // Summary:
    //     Gets the name.
    //
    // Returns:
    //     A string containing the name.
    public string Name {
      get { string rvString = m_attribute.DisplayName; GC.KeepAlive(this); return rvString; }
    }
    //
    // Summary:
    //     Gets the display name.
    //
    // Returns:
    //     A string containing the display name.
    public string DisplayName {
      get { string rvString = m_attribute.DisplayNameLocalized; GC.KeepAlive(this); return rvString; }
    }
    //
    // Summary:
    //     Gets and value indicating whether there is any (read-only) value.
    //
    // Returns:
    //     A bool containing the has value state.
    public bool HasValue {
      // The part, not the attribute, decides whether a value exists. When this is false, Value
      // reads nothing and returns null.
      get { bool rvBool = m_pressurePart.GetAttribute(m_attribute); GC.KeepAlive(this); return rvBool; }
    }
    //
    // Summary:
    //     Gets the (read-only) value (if any).
    //
    // Returns:
    //     The value.
    public object Value {
      get {
        object rvVal = null;
        if (this.HasValue) {
          AttributeTypeInfo typeInfo = m_pressurePart.GetAttributeTypeInfo(m_attribute.AttributeId);
          // Enum-typed attributes come back as text formatted with the drawing's pressure network
          // settings. Every other type returns the raw attribute value.
          if (typeInfo as AttributeTypeInfoEnum != null) {
            Autodesk.Civil.Settings.SettingsPressureNetwork pressureNetworkSettings = CivilDocument.GetCivilDocument(m_pressurePart.Database).Settings.GetSettings<Autodesk.Civil.Settings.SettingsPressureNetwork>();
            rvVal = typeInfo.FormatAsString(m_attribute, pressureNetworkSettings);
          } // enum
          else {
            rvVal = m_attribute.Value;
          }
        }
        GC.KeepAlive(this); return rvVal;
      }
    }
    //
    // Summary:
    //     Gets a flag indicating whether the property is hidden or visible in the civil 3d ui.
    //     True is hidden.
    //
    // Returns:
    //     A bool containing the flag.
    public bool IsHidden {
      get {
        AttributeTypeInfo attributeTypeInfo;
        // Starts as hidden, so an attribute with no type info on the part reports hidden.
        bool rvBool = true;
        attributeTypeInfo = m_pressurePart.GetAttributeTypeInfo(m_attribute.AttributeId);
        if (attributeTypeInfo != null) {
          rvBool = attributeTypeInfo.IsHidden;
        }
        GC.KeepAlive(this); return rvBool;
      }
    }
  }
}
