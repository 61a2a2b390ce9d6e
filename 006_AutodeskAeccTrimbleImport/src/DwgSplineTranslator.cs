using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.Spline;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Spline objects.
	/// </summary>
	public class DwgSplineTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an Autodesk.AutoCAD.DatabaseServices.Spline object from the source file to
		/// the format expected by VIEWCAD.
		/// </summary>
		/// <param name="obj">The Autodesk.AutoCAD.DatabaseServices.Spline object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
			// The factory picks this translator by type, so obj is expected to be a Spline; any
			// other type leaves splineObj null.
			Autodesk.AutoCAD.DatabaseServices.Spline splineObj = obj as Autodesk.AutoCAD.DatabaseServices.Spline;

			// Create new spline (VCE) object that will be added (translated) to VCE's database
			SplineData vceSpline = new SplineData();

			int controlPointCount, i;
			Autodesk.AutoCAD.Geometry.Point3d controlPoint;

			// obtain all control points in spline
			controlPointCount = splineObj.NumControlPoints;
			for (i = 0; i < controlPointCount; i++)
			{
				// Control points go through the same unit conversion as every other coordinate, so
				// the spline lines up with the other imported entities.
				controlPoint = UnitsTools.ToNormalizedUnit(splineObj.GetControlPointAt(i));
				vceSpline.m_ControlPoints.Add(new Point3D(controlPoint.X, controlPoint.Y, controlPoint.Z));
			}

			// obtain all other properties from spline
			vceSpline.m_Degree = splineObj.Degree;
			vceSpline.m_Periodic = splineObj.IsPeriodic;
			vceSpline.m_Planar = splineObj.IsPlanar;
			vceSpline.m_Rational= splineObj.IsRational;

			// if spline has creation info, obtain fit data from spline
			if (splineObj.HasFitData)
			{
				// converts feet or inches to millimeters
				double determinedFitTolerance = splineObj.FitTolerance;
				// The tolerance is scaled only for imperial drawings, and only by 25.4, the
				// inches-to-millimetres factor; a tolerance of 0.1 becomes 2.54. Metric drawings
				// pass the raw value through.
				if (UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.Feet ||
				    UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.Foot ||
				    UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.Inch)
				{
					determinedFitTolerance = splineObj.FitTolerance*25.4;
				}
				vceSpline.m_FitTolerance = determinedFitTolerance;

				int fitPointCount, j;
				Autodesk.AutoCAD.Geometry.Point3d fitPoint;

				// obtain all fit points in spline
				fitPointCount = splineObj.NumFitPoints;
				for (j = 0; j < fitPointCount; j++)
				{
					fitPoint = UnitsTools.ToNormalizedUnit(splineObj.GetFitPointAt(j));
					vceSpline.m_FitPoints.Add(new Point3D(fitPoint.X, fitPoint.Y,
					                                      fitPoint.Z));
				}

				// obtain tangents in spline
				vceSpline.m_StartTangent = new Vector3D(splineObj.StartFitTangent.X, splineObj.StartFitTangent.Y,
				                                        splineObj.StartFitTangent.Z);
				// Tangents are directions, so they are copied without unit conversion.
				vceSpline.m_EndTangent = new Vector3D(splineObj.EndFitTangent.X, splineObj.EndFitTangent.Y,
				                                      splineObj.EndFitTangent.Z);
			}

			//call base handler for LinearData
			applyLinearData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, vceSpline);

			//call base handler for ViewableData
			applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, vceSpline);

			// The serial number of the created entity is what callers get back for this object.
			ISnapIn splineEntity = target.CreateEntity(vceSpline);

			return splineEntity.SerialNumber;
		}

	}
}
