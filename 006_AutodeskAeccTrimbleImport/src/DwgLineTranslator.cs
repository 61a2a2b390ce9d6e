using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.Line;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Line objects.
	/// </summary>
	public class DwgLineTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an Autodesk.AutoCAD.DatabaseServices.Line object from the source file to
		/// the format expected by VIEWCAD.
		/// </summary>
		/// <param name="obj">The Autodesk.AutoCAD.DatabaseServices.Line object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
			// obj is expected to be a Line; any other type leaves lineObj null.
			Autodesk.AutoCAD.DatabaseServices.Line lineObj = obj as Autodesk.AutoCAD.DatabaseServices.Line;

			// Create new Line (VIEWCAD) object that will be added (translated) to VIEWCAD's database
			LineData viewcadLine = new LineData();

			// Set Entity specific properties

			// properties from LinearData
			viewcadLine.m_EntityThickness = UnitsTools.ToNormalizedUnit(lineObj.Thickness);
			// The normal is a unit direction, so unlike thickness and the end points it is not
			// converted.
			viewcadLine.m_Normal = new Vector3D(lineObj.Normal.X, lineObj.Normal.Y, lineObj.Normal.Z);

			// properties specific to LineData
			Autodesk.AutoCAD.Geometry.Point3d startPoint = UnitsTools.ToNormalizedUnit(lineObj.StartPoint);
			// Both end points are converted the same way, so the line's length scales consistently
			// with the rest of the drawing.
			viewcadLine.m_V1 = new Point3D(startPoint.X, startPoint.Y, startPoint.Z);

			Autodesk.AutoCAD.Geometry.Point3d endPoint = UnitsTools.ToNormalizedUnit(lineObj.EndPoint);
			viewcadLine.m_V2 = new Point3D(endPoint.X, endPoint.Y, endPoint.Z);

			//call base handler for LinearData
			applyLinearData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, viewcadLine);

			//call base handler for ViewableData
			applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, viewcadLine);

			// Add new VIEWCAD object to VIEWCAD's database
			ISnapIn lineEntity = target.CreateEntity(viewcadLine);

			// Serial number of the new target entity, returned as the identity of the translated
			// object.
			return lineEntity.SerialNumber;
		}

	}
}
