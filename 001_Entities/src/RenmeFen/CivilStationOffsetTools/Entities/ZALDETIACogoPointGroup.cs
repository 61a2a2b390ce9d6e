/*
 * Pairs two strings, a description and a value, in one sealed, mutable object; neither property
 * checks or changes what it is given.
 */
using _Autodesk = global::Autodesk;
using _AutoCAD = global::Autodesk.AutoCAD;
using _DatabaseServices = global::Autodesk.AutoCAD.DatabaseServices;

namespace RenmeFen.CivilStationOffsetTools.Entities
{
  public sealed class ZALDETIACogoPointGroup
  {
        private string CogoPointGroupDescription_Internal;
        private string CogoPointGroupValue_Internal;
        public string CogoPointGroupDescription
        {
          get
          {
                return CogoPointGroupDescription_Internal;
          }
          // Null, empty or duplicate strings are stored as given, and setting this property leaves
          // the value property untouched.
          set
          {
                CogoPointGroupDescription_Internal = value;
          }

        }
        public string CogoPointGroupValue
        {
            get
            {
                return CogoPointGroupValue_Internal;
            }
            set
            {
                CogoPointGroupValue_Internal = value;
            }

        }
    }
}
