// Stand-in for the CAD host's symbol utilities (Autodesk.AutoCAD.DatabaseServices.SymbolUtilityServices).
using System;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database database) =>
            database.Objects.OfType<BlockTableRecord>()
                .FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, BlockTableRecord.ModelSpace, StringComparison.OrdinalIgnoreCase))
                ?.ObjectId ?? ObjectId.Null;
    }
}
