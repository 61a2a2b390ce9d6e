// Stand-in for the CAD host's architecture layer: a position along a wall and what it is measured to.
namespace Autodesk.Aec.DatabaseServices
{
    public class CurveXPosition
    {
        public CurveXPosition(CurveXMeasureToType measureToType)
        {
            MeasureToType = measureToType;
        }

        public CurveXMeasureToType MeasureToType { get; private set; }
    }
}
