/*
 * Reads a Civil 3D subassembly's bool, double, long and string parameters into a dictionary keyed
 * by display name, holding the subassembly open for write during the reads. The long parameter
 * named Side becomes Left or Right text. The method returns 0 and passes nothing to the target.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.DatabaseServices;
using Di = Autodesk.AutoCAD.DatabaseServices;

using Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.ForeignCad.Subassembly;
using Trimble.Vce.Geometry;
using Road = Autodesk.Civil.Roadway.DatabaseServices;
using Trimble.Vce.Data;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgSubassemblyObjectTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // The as cast yields null for any other type, which makes UpgradeOpen throw.
            Road.Subassembly subassembly = (obj as Road.Subassembly);
            // Opens for write until DowngradeOpen below. An exception in between leaves that call
            // unreached.
            subassembly.UpgradeOpen();

            // The name is later overwritten with each long parameter's display name.
            String name = subassembly.Name;
            String val = null;
            // The unchecked cast keeps only the low 32 bits of the pointer value.
            int hand = unchecked((int)subassembly.ObjectId.OldIdPtr.ToInt64());

            // Display names from all four parameter kinds share this one dictionary. A repeated
            // name makes Add throw ArgumentException.
            Dictionary<String, String> bundle = new Dictionary<String, String>();

            foreach (ParamBool pb in subassembly.ParamsBool)
            {
                // Values are stored through ToString, which formats doubles with the current
                // culture.
                bundle.Add(pb.DisplayName, pb.Value.ToString());
            }

            foreach (ParamDouble pb in subassembly.ParamsDouble)
            {
                bundle.Add(pb.DisplayName, pb.Value.ToString());
            }

            foreach (ParamLong pb in subassembly.ParamsLong)
            {
                name = pb.DisplayName;

                if (name == "Side")
                {
                    // A value of 0 gives Left, and any other value gives Right.
                    val = pb.Value == 0 ? "Left" : "Right";
                }
                else
                {
                    val = pb.Value.ToString();
                }

                bundle.Add(name, val);
            }

            foreach (ParamString pb in subassembly.ParamsString)
            {
                bundle.Add(pb.DisplayName, pb.Value);
            }

            subassembly.DowngradeOpen();

            // Returns 0 whatever was read.
            return 0;
        }
    }
}
