// Stand-in for the CAD host's contents of a table cell (Autodesk.AutoCAD.DatabaseServices.CellContentsCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellContentsCollection : List<CellContent>
    {
    }
}
