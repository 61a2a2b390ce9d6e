// Stand-in for the CAD host's unit conversion (Autodesk.AutoCAD.DatabaseServices.UnitsConverter).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class UnitsConverter
    {
        private static readonly Dictionary<UnitsValue, double> meters = new Dictionary<UnitsValue, double>
        {
            { UnitsValue.Undefined, 1 }, { UnitsValue.Inches, 0.0254 }, { UnitsValue.Feet, 0.3048 },
            { UnitsValue.Miles, 1609.344 }, { UnitsValue.Millimeters, 0.001 }, { UnitsValue.Centimeters, 0.01 },
            { UnitsValue.Meters, 1 }, { UnitsValue.Kilometers, 1000 }, { UnitsValue.Yards, 0.9144 },
            { UnitsValue.Decimeters, 0.1 },
        };

        /// What a length in units "from" is multiplied by to give it in units "to".
        public static double GetConversionFactor(UnitsValue from, UnitsValue to) => meters[from] / meters[to];
    }
}
