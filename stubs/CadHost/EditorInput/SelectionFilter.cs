// Stand-in for the CAD host's selection filter (Autodesk.AutoCAD.EditorInput.SelectionFilter): DXF
// type names (code 0) and layer names (code 8), case aside, grouped by <and and> and <or or>
// operators (code -4); the values at the top level must all hold.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class SelectionFilter
    {
        private readonly TypedValue[] values;

        public SelectionFilter(TypedValue[] value) { values = value; }

        internal bool Matches(Entity entity)
        {
            int index = 0;
            return Group(entity, ref index, "and", null);
        }

        /// <summary>
        /// Values are compared whole, case aside; AutoCAD also reads wildcards and comma-separated
        /// lists in them and takes many group codes besides 0, 8 and -4, which throw here.
        /// </summary>
        private bool Group(Entity entity, ref int index, string op, string close)
        {
            var results = new List<bool>();
            while (index < values.Length)
            {
                TypedValue v = values[index++];
                string text = Convert.ToString(v.Value);
                if (v.TypeCode == (short)DxfCode.Operator && text.StartsWith("<"))
                    results.Add(Group(entity, ref index, text.Substring(1).ToLowerInvariant(), text.Substring(1).ToLowerInvariant() + ">"));
                else if (v.TypeCode == (short)DxfCode.Operator && string.Equals(text, close, StringComparison.OrdinalIgnoreCase))
                    break;
                else if (v.TypeCode == (short)DxfCode.Start)
                    results.Add(string.Equals(RXObject.GetClass(entity.GetType()).DxfName, text, StringComparison.OrdinalIgnoreCase));
                else if (v.TypeCode == (short)DxfCode.LayerName)
                    results.Add(string.Equals(entity.Layer, text, StringComparison.OrdinalIgnoreCase));
                else
                    throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput, "Filter code " + v.TypeCode);
            }
            return op == "or" ? results.Contains(true) : !results.Contains(false);
        }
    }
}
