// Stand-in for the CAD host's typed value (Autodesk.AutoCAD.DatabaseServices.TypedValue): a DXF
// group code and its value.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
    }
}
