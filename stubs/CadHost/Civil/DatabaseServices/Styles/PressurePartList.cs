// Stand-in for the civil layer's pressure parts list (Autodesk.Civil.DatabaseServices.Styles.PressurePartList):
// a named list of part sizes, each written "PartType:OutsideDiameter" (Pipe:110, Elbow:110,
// Valve:160); its native catalog holds one size for each entry.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressurePartList : StyleBase
    {
        private unsafe AeccPressurePartCatalog* catalog;

        public List<string> Sizes { get; set; } = new List<string>();

        internal unsafe AeccPressurePartCatalog* GetCatalog()
        {
            if (catalog != null)
                return catalog;
            catalog = AeccPressurePartCatalog.create();
            foreach (string entry in Sizes)
            {
                string[] parts = entry.Split(':');
                var partType = (PressurePartType)Enum.Parse(typeof(PressurePartType), parts[0].Trim(), true);
                var properties = new Dictionary<int, object>
                {
                    [(int)PressurePartContextType.OutsideDiameter] = double.Parse(parts[1], CultureInfo.InvariantCulture),
                };
                AeccPressurePartCatalog.addPart(catalog, AeccPressurePart.create((int)DomainOf(partType), (int)partType,
                    Guid.NewGuid().ToString("B"), properties));
            }
            return catalog;
        }

        /// Pipes are their own domain; valves, pumps and hydrants are appurtenances; the rest fittings.
        private static PressurePartDomainType DomainOf(PressurePartType partType)
        {
            switch (partType)
            {
                case PressurePartType.Pipe: return PressurePartDomainType.Pipe;
                case PressurePartType.Valve:
                case PressurePartType.Pump:
                case PressurePartType.Hydrant: return PressurePartDomainType.Appurtenance;
                default: return PressurePartDomainType.Fitting;
            }
        }
    }
}
