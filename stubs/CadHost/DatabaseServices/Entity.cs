// Stand-in for the CAD host's drawable object (Autodesk.AutoCAD.DatabaseServices.Entity).
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";

        /// The name of the block the entity belongs to.
        public string BlockName => (OwnerId.Target as BlockTableRecord)?.Name;

        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

        /// The colour as an index (0 by block, 256 by layer); setting it sets Color.
        public int ColorIndex
        {
            get => Color.ColorIndex;
            set => Color = Color.FromColorIndex(ColorMethod.ByAci, (short)value);
        }

        public string Linetype { get; set; } = "ByLayer";
        public double LinetypeScale { get; set; } = 1.0;
        public bool Visible { get; set; } = true;

        /// The box around the entity; an entity with no geometry has none.
        public virtual Extents3d GeometricExtents => throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidExtents);

        private readonly List<Entity> pieces = new List<Entity>();

        /// True for an object that the drawing file gives with the entities it is drawn with, as
        /// objects it owns (the civil objects); it explodes into an insert of an anonymous block of
        /// those pieces.
        internal virtual bool IsDrawnWithPieces => false;

        /// Adds the simpler entities this one breaks into; an entity that doesn't break up refuses.
        public virtual void Explode(DBObjectCollection entitySet)
        {
            if (!IsDrawnWithPieces)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotApplicable);
            entitySet.Add(new BlockReference(pieces));
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            if (IsDrawnWithPieces)
                pieces.Add((Entity)child);
        }

        /// Whether the entity lies in one plane: true for the stand-in's 2D entities, false for 3D
        /// ones.
        public virtual bool IsPlanar => true;
    }
}
