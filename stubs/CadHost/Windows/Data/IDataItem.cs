// Stand-in for the CAD host's data item (Autodesk.AutoCAD.Windows.Data.IDataItem): an item of the
// host's bound collections that stands for a drawing object.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Windows.Data
{
    public interface IDataItem
    {
        ObjectId ObjectId { get; }
    }
}
