// Stand-in for the CAD host's assembly attribute naming a class that holds commands
// (Autodesk.AutoCAD.Runtime.CommandClassAttribute). Where an assembly has any, only those classes
// are searched for commands.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }

        public Type Type { get; }
    }
}
