// Stand-in for the CAD host's layer (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTableRecord : SymbolTableRecord
    {
        public Autodesk.AutoCAD.Colors.Color Color { get; set; } = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 7);

        /// The layer's colour index; setting it sets Color (the drawing file stores this).
        public int ColorIndex
        {
            get => Color.ColorIndex;
            set => Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)value);
        }
    }
}
