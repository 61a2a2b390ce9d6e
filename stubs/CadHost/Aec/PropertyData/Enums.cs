// Stand-in for the CAD host's architecture layer: the data types of property definitions.
namespace Autodesk.Aec.PropertyData
{
    public enum DataType
    {
        Text,
        Real,
        Integer,
        TrueFalse,
        AutoIncrement,
        AlphaIncrement
    }
}
