// Stand-in for the CAD host's architecture layer: a property set definition, whose properties are
// the PropertyDefinition objects it owns (owner= in the drawing file), in order.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertySetDefinition : Autodesk.Aec.DatabaseServices.DictionaryRecord
    {
        public bool IsVisible { get; set; } = true;

        public List<PropertyDefinition> Definitions
        {
            get
            {
                if (Database == null)
                    return new List<PropertyDefinition>();
                return Database.Objects.OfType<PropertyDefinition>().Where(d => !d.IsErased && d.OwnerId == ObjectId).ToList();
            }
        }
    }
}
