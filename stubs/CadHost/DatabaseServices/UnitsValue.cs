// Stand-in for the CAD host's drawing units (Autodesk.AutoCAD.DatabaseServices.UnitsValue), by the
// values of the host's insertion-units setting.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum UnitsValue
    {
        Undefined = 0, Inches = 1, Feet = 2, Miles = 3, Millimeters = 4, Centimeters = 5, Meters = 6,
        Kilometers = 7, Yards = 10, Decimeters = 14
    }
}
