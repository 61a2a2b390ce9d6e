// Stand-in for the CAD host's architecture layer: the drawing setup of a drawing, one object of the
// drawing.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.ApplicationServices
{
    public class DrawingSetupVariables : DBObject
    {
        /// The drawing's setup, added when it has none and createIfNotFound; else null.
        public static ObjectId GetInstance(Database database, bool createIfNotFound)
        {
            DrawingSetupVariables setup = database.Objects.OfType<DrawingSetupVariables>().FirstOrDefault(s => !s.IsErased);
            if (setup == null && createIfNotFound)
            {
                setup = new DrawingSetupVariables();
                database.AddObject(setup);
            }
            return setup?.ObjectId ?? ObjectId.Null;
        }
    }
}
