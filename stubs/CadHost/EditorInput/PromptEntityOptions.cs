// Stand-in for the CAD host's entity prompt options (Autodesk.AutoCAD.EditorInput.PromptEntityOptions):
// the classes that may be picked and the message for any other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptEntityOptions : PromptOptions
    {
        private readonly List<(Type Type, bool ExactMatch)> allowed = new List<(Type, bool)>();

        public PromptEntityOptions(string message) : base(message) { }
        internal string RejectMessage { get; private set; }

        public void SetRejectMessage(string message) { RejectMessage = message; }

        /// Allows picking type; unless exactMatch, also the classes derived from it.
        public void AddAllowedClass(Type type, bool exactMatch)
        {
            allowed.Add((type, exactMatch));
        }

        internal bool Allows(Type type) =>
            allowed.Count == 0 || allowed.Any(a => a.ExactMatch ? a.Type == type : a.Type.IsAssignableFrom(type));
    }
}
