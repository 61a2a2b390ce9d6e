/*
 * Accepts assembly objects without creating any target entity, answering with serial number 0.
 */
using Autodesk.AutoCAD.DatabaseServices;

using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgAssemblyObjectTranslator : ADwgCommonObjectTranslator
    {
		public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
		{
			return 0; // return null SerialNumber
		}
	}
}
