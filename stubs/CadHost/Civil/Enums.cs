// Stand-in for the civil layer's enumerations (Autodesk.Civil).
namespace Autodesk.Civil
{
    public enum PressurePartDomainType
    {
        Pipe = 1,
        Fitting = 2,
        Appurtenance = 3,
    }

    public enum PressurePartType
    {
        Pipe = 1,
        Reducer,
        Elbow,
        Tee,
        Wye,
        Cross,
        Cap,
        Coupling,
        Plug,
        Valve,
        Pump,
        Hydrant,
    }

    public enum PressurePartContextType
    {
        OutsideDiameter = 1,
    }

    public enum CivilVersion
    {
        Civil3D2021 = 2021,
    }
}
