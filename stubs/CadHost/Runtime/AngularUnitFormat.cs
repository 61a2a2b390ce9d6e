// Stand-in for the CAD host's angle formats (Autodesk.AutoCAD.Runtime.AngularUnitFormat).
namespace Autodesk.AutoCAD.Runtime
{
    public enum AngularUnitFormat
    {
        Degrees = 0,
        DegreesMinutesSeconds = 1,
        Grads = 2,
        Radians = 3,
        SurveyorUnits = 4
    }
}
