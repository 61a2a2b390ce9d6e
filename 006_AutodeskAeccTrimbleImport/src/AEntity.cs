/*
 * Abstract named entity between the name-holding base and concrete corridor types.
 */
namespace Autodesk.Aecc.Trimble.Import
{
    public abstract class AEntity : ADatabaseObject
    {
        public AEntity(string name) : base(name)
        {}
    }
}
