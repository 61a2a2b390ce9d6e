// Stand-in for the CAD host's table (Autodesk.AutoCAD.DatabaseServices.Table): NumRows by NumColumns
// cells, their texts row by row in CellTexts; its direction, and how it breaks into parts.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Rows and Columns only give a fresh count from NumRows and NumColumns, unlike AutoCAD, where
    /// these collections also give each Row and Column. Each cell takes its text from CellTexts,
    /// row by row, when first read, and then keeps it.
    /// </summary>
    public class Table : BlockReference
    {
        private readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        public int NumRows { get; set; }
        public int NumColumns { get; set; }
        public List<string> CellTexts { get; set; }
        public Vector3d Direction { get; set; } = Vector3d.XAxis;
        public TableBreakOptions BreakOptions { get; set; }
        public List<double> BreakHeights { get; set; } = new List<double>();
        public double BreakSpacing { get; set; }

        public RowsCollection Rows => new RowsCollection(NumRows);
        public ColumnsCollection Columns => new ColumnsCollection(NumColumns);
        public CellRange Cells => new CellRange(this);

        public double GetBreakHeight(int index) => index < BreakHeights.Count ? BreakHeights[index] : 0;
        public double GetBreakSpacing() => BreakSpacing;

        /// The data links of its cells, each once.
        public ObjectIdCollection GetDataLink()
        {
            ObjectIdCollection links = new ObjectIdCollection();
            for (int row = 0; row < NumRows; row++)
                for (int column = 0; column < NumColumns; column++)
                {
                    ObjectId link = Cell(row, column).DataLink;
                    if (!link.IsNull && !links.Contains(link))
                        links.Add(link);
                }
            return links;
        }

        internal Cell Cell(int row, int column)
        {
            long key = (long)row * int.MaxValue + column;
            if (!cells.TryGetValue(key, out Cell cell))
            {
                int index = row * NumColumns + column;
                cells[key] = cell = new Cell { TextString = CellTexts != null && index < CellTexts.Count ? CellTexts[index] : string.Empty };
            }
            return cell;
        }
    }
}
