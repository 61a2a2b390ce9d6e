// Stand-in for the CAD host's range of table cells (Autodesk.AutoCAD.DatabaseServices.CellRange):
// here the cells of a table by row and column.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellRange
    {
        private readonly Table table;

        internal CellRange(Table table) { this.table = table; }

        public Cell this[int row, int column]
        {
            get
            {
                if (row < 0 || row >= table.NumRows || column < 0 || column >= table.NumColumns)
                    throw new ArgumentOutOfRangeException();
                return table.Cell(row, column);
            }
        }
    }
}
