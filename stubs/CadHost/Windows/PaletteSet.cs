// Stand-in for the CAD host's palette set (Autodesk.AutoCAD.Windows.PaletteSet): a named set of
// palettes, each a Windows Forms control under its title. The command-line host draws no window.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.AutoCAD.Windows
{
    public class PaletteSet
    {
        private readonly List<KeyValuePair<string, System.Windows.Forms.Control>> palettes = new List<KeyValuePair<string, System.Windows.Forms.Control>>();

        public PaletteSet(string name, string cmd, Guid toolId)
        {
            Name = name;
            Command = cmd;
            ToolId = toolId;
        }

        public string Name { get; set; }
        public string Command { get; }
        public Guid ToolId { get; }
        public PaletteSetStyles Style { get; set; }
        public Icon Icon { get; set; }
        public bool Visible { get; set; }
        public Size MinimumSize { get; set; }
        public Size Size { get; set; }
        public DockSides DockEnabled { get; set; }

        public void Add(string name, System.Windows.Forms.Control control) =>
            palettes.Add(new KeyValuePair<string, System.Windows.Forms.Control>(name, control));
    }
}
