// Stand-in for the CAD host's progress meter (Autodesk.AutoCAD.Runtime.ProgressMeter): the
// command-line host shows no bar; it keeps the count against the limit.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class ProgressMeter : IDisposable
    {
        public int Limit { get; private set; }
        public int Position { get; private set; }
        public string Title { get; private set; }

        public void SetLimit(int max) => Limit = max;
        public void Start(string displayString) { Title = displayString; Position = 0; }
        public void MeterProgress() => Position++;
        public void Stop() { }
        public void Dispose() { }
    }
}
