using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.Circle;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Circle objects, handles converting the circle to our format.
	/// </summary>
	public class DwgCircleTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an Autodesk.AutoCAD.DatabaseServices.Circle object from the source file to
		/// the format expected by VCE.
		/// </summary>
		/// <param name="obj">The Autodesk.AutoCAD.DatabaseServices.Circle object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
			// obj is expected to be a Circle; any other type leaves circleObj null.
			Autodesk.AutoCAD.DatabaseServices.Circle circleObj = obj as Autodesk.AutoCAD.DatabaseServices.Circle;

			// Create new Circle (VCE) object that will be added (translated) to VCE database
			CircleData vceCircle = new CircleData();

			// Set Entity specific properties

			// properties from LinearData
			vceCircle.m_EntityThickness = UnitsTools.ToNormalizedUnit(circleObj.Thickness);
			// The normal is a direction and is not converted, while thickness, centre and radius
			// are.
			vceCircle.m_Normal = new Vector3D(circleObj.Normal.X, circleObj.Normal.Y, circleObj.Normal.Z);

			// properties specific to CircleData
			Autodesk.AutoCAD.Geometry.Point3d translatedPoint = UnitsTools.ToNormalizedUnit(circleObj.Center);
			vceCircle.m_CenterPoint = new Point3D(translatedPoint.X, translatedPoint.Y, translatedPoint.Z);
			// The radius is converted together with the centre, so the circle keeps its size
			// relative to the other imported geometry.
			vceCircle.m_Radius = UnitsTools.ToNormalizedUnit(circleObj.Radius);

			//call base handler for LinearData
			applyLinearData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, vceCircle);

			//call base handler for ViewableData
			applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, vceCircle);

			// Add new VCE object to VCE's database
			ISnapIn circleEntity = target.CreateEntity(vceCircle);

			// The new entity's serial number is returned for this circle.
			return circleEntity.SerialNumber;
		}

	}
}
