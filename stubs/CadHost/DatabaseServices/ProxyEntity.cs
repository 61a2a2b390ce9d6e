// Stand-in for the CAD host's proxy of an object whose application isn't loaded
// (Autodesk.AutoCAD.DatabaseServices.ProxyEntity): it keeps the graphics it was drawn with, which
// the drawing file gives as entities it owns, and explodes into them.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ProxyEntity : Entity
    {
        private readonly List<Entity> graphics = new List<Entity>();

        public override void Explode(DBObjectCollection entitySet)
        {
            foreach (Entity e in graphics)
                entitySet.Add(e);
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            graphics.Add((Entity)child);
        }
    }
}
