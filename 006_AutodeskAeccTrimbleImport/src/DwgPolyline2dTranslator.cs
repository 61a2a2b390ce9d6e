using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.PolyLine;
using Trimble.Vce.ForeignCad.PolyLineBase;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// PolyLine2d objects, handles converting the 2d polyline to our format.
	/// </summary>
	public class DwgPolyline2dTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an Autodesk.AutoCAD.DatabaseServices.Polyline2d
		/// object from the source file to the format expected by VIEWCAD.
		/// </summary>
		/// <param name="obj">The Autodesk.AutoCAD.DatabaseServices.Polyline2d object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
			// obj is expected to be a Polyline2d; any other type leaves poly2dObj null.
			Autodesk.AutoCAD.DatabaseServices.Polyline2d poly2dObj = obj as Autodesk.AutoCAD.DatabaseServices.Polyline2d;

			// Create new Polyline (VIEWCAD) object that will be added (translated) to VIEWCAD's database
			PolyLineData viewcadPolyline = new PolyLineData();

			// Thickness, width and elevation are lengths, so all are converted; linetype scale is
			// a ratio and is not.
			viewcadPolyline.m_EntityThickness = UnitsTools.ToNormalizedUnit(poly2dObj.Thickness);

			Vector3d normalVector = poly2dObj.Normal;
			viewcadPolyline.m_Normal = new Vector3D(normalVector.X, normalVector.Y, normalVector.Z);

			viewcadPolyline.m_ConstantWidth = UnitsTools.ToNormalizedUnit(poly2dObj.ConstantWidth);
			viewcadPolyline.m_Elevation = UnitsTools.ToNormalizedUnit(poly2dObj.Elevation);
			viewcadPolyline.m_Closed = poly2dObj.Closed;
			viewcadPolyline.m_LineTypeScale = poly2dObj.LinetypeScale;

			// polyline's vertices
			foreach (object o in poly2dObj)
			{
				Autodesk.AutoCAD.DatabaseServices.Vertex2d vert = null;

				// Enumerated items that are ObjectIds are opened read-only through the source's
				// active transaction.
				if (o is Autodesk.AutoCAD.DatabaseServices.ObjectId)
				{
					Autodesk.AutoCAD.DatabaseServices.ObjectId oid = (Autodesk.AutoCAD.DatabaseServices.ObjectId)o;
					Autodesk.AutoCAD.DatabaseServices.Transaction t = source.ActiveTransaction;
					vert = (Autodesk.AutoCAD.DatabaseServices.Vertex2d)t.GetObject(oid,
						Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
				}
				else if (o is Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d)
					vert = o as Autodesk.AutoCAD.DatabaseServices.Vertex2d;

				if (vert != null)
				{
					PolyLineNode node = new PolyLineNode();
					// Only X and Y are kept per vertex; the height of the whole polyline comes
					// from Elevation.
					node.X = UnitsTools.ToNormalizedUnit(vert.Position.X);
					node.Y = UnitsTools.ToNormalizedUnit(vert.Position.Y);
					// Bulge is a ratio, so it is not converted; the vertex start and end widths
					// are copied unconverted too.
					node.Bulge = vert.Bulge;
					node.StartWidth = vert.StartWidth;
					node.EndWidth = vert.EndWidth;

					viewcadPolyline.m_VertexList.Add(node);

					// Each vertex is disposed once its values have been copied into the node.
					vert.Dispose();
				}
			}

			// Set Entity specific properties
			applyLinearData(poly2dObj, target, viewcadPolyline);
			applyViewableData(poly2dObj, target, viewcadPolyline);

			// Add new VIEWCAD object to VIEWCAD's database
			ISnapIn polylineEntity = target.CreateEntity(viewcadPolyline);

			return polylineEntity.SerialNumber;
		}

	}
}
