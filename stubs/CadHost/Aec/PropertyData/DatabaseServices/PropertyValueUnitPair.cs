// Stand-in for the CAD host's architecture layer: a property's value and its unit.
namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyValueUnitPair
    {
        public PropertyValueUnitPair() { }

        public PropertyValueUnitPair(object value, Autodesk.Aec.BuiltinType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        public object Value { get; private set; }
        public Autodesk.Aec.BuiltinType UnitType { get; private set; }
    }
}
