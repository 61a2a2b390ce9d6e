/*
 * Keeps two strings, a description and a value, side by side in a sealed class whose properties
 * only forward to private fields.
 */
using _Autodesk = global::Autodesk;
using _AutoCAD = global::Autodesk.AutoCAD;
using _DatabaseServices = global::Autodesk.AutoCAD.DatabaseServices;

namespace RenmeFen.CivilStationOffsetTools.Entities
{
  public sealed class ZALDETIACogoPointStyle
  {
        private string CogoPointStyleDescription_Internal;
        private string CogoPointStyleValue_Internal;
        public string CogoPointStyleDescription
        {
          get
          {
                return CogoPointStyleDescription_Internal;
          }
          set
          {
                CogoPointStyleDescription_Internal = value;
          }

        }
        public string CogoPointStyleValue
        {
            get
            {
                return CogoPointStyleValue_Internal;
            }
            // Assigning again overwrites the earlier string, and because the object is a reference
            // type, every holder of the same instance sees the change.
            set
            {
                CogoPointStyleValue_Internal = value;
            }

        }
    }
}
