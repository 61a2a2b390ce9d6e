// Stand-in for the CAD host's architecture layer: a 2D section/elevation style. Its line-work rules
// and components are the LineWorkRule and LineWorkComponent objects it owns (owner= in the drawing file).
using System.Linq;

namespace Autodesk.Aec.DatabaseServices
{
    public class Section2dStyle : DictionaryRecord
    {
        public bool UseObjectDisplayProperty { get; set; }

        public LineWorkRuleCollection LineWorkRules
        {
            get
            {
                LineWorkRuleCollection rules = new LineWorkRuleCollection();
                if (Database != null)
                    rules.AddRange(Database.Objects.OfType<LineWorkRule>().Where(r => !r.IsErased && r.OwnerId == ObjectId));
                return rules;
            }
        }

        public LineWorkComponentCollection LineWorkComponents
        {
            get
            {
                LineWorkComponentCollection components = new LineWorkComponentCollection();
                if (Database != null)
                    components.AddRange(Database.Objects.OfType<LineWorkComponent>().Where(c => !c.IsErased && c.OwnerId == ObjectId));
                return components;
            }
        }
    }
}
