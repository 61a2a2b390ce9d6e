/*
 * Stores a label description and a label value as two plain strings in a sealed class, with no
 * validation or derived state.
 */
using _Autodesk = global::Autodesk;
using _AutoCAD = global::Autodesk.AutoCAD;
using _DatabaseServices = global::Autodesk.AutoCAD.DatabaseServices;

namespace RenmeFen.CivilStationOffsetTools.Entities
{
    public sealed class ZALDETIALabelStyle
    {
        /// <summary>
        /// These two fields are the only state, and both stay null on a fresh instance until the
        /// matching setter runs.
        /// </summary>
        private string LabelDescription_Internal;
        private string LabelValue_Internal;
        public string LabelDescription
        {
            get
            {
                return LabelDescription_Internal;
            }
            set
            {
                LabelDescription_Internal = value;
            }

        }
        public string LabelValue
        {
            get
            {
                return LabelValue_Internal;
            }
            set
            {
                LabelValue_Internal = value;
            }

        }
    }
}
