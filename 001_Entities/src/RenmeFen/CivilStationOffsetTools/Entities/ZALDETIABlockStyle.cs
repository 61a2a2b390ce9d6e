/*
 * A mutable, sealed holder for two independent strings, a description and a value, with no logic
 * beyond storing them and handing them back.
 */
using _Autodesk = global::Autodesk;
using _AutoCAD = global::Autodesk.AutoCAD;
using _DatabaseServices = global::Autodesk.AutoCAD.DatabaseServices;

namespace RenmeFen.CivilStationOffsetTools.Entities
{
    public sealed class ZALDETIABlockStyle
    {
        /// <summary>
        /// Both backing fields start as null, so a new instance returns null from each property
        /// until that property is set.
        /// </summary>
        private string BlockStyleDescription_Internal;
        private string BlockStyleValue_Internal;
        public string BlockStyleDescription
        {
          get
          {
                return BlockStyleDescription_Internal;
          }
          set
          {
                BlockStyleDescription_Internal = value;
          }

        }
        public string BlockStyleValue
        {
            get
            {
                return BlockStyleValue_Internal;
            }
            set
            {
                BlockStyleValue_Internal = value;
            }

        }
    }
}
