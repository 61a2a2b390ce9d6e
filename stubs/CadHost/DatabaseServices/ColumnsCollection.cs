// Stand-in for the CAD host's columns of a table (Autodesk.AutoCAD.DatabaseServices.ColumnsCollection): here their count.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ColumnsCollection
    {
        internal ColumnsCollection(int count) { Count = count; }

        public int Count { get; }
    }
}
