using System;
using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.AttributeReference;
using Trimble.Vce.ForeignCad.Importer;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Handles converting Attribute References to our format.
	/// </summary>
	public class DwgAttributeReferenceTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an .Attribute Reference
		///  object from the source file to
		/// the format expected by VIEWCAD.
		/// </summary>
		/// <param name="obj">The AttributeReference object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
				// obj is expected to be an AttributeReference; any other type leaves
				// attributeRefObj null.
				Autodesk.AutoCAD.DatabaseServices.AttributeReference attributeRefObj =
					obj as Autodesk.AutoCAD.DatabaseServices.AttributeReference;

				// Create new Attribute Reference (VIEWCAD) object that will be added (translated) to VIEWCAD's
				// database
				AttributeRefData viewcadAttributeReference = new AttributeRefData();

				// Set Entity specific properties

				// properties from ViewableData
				applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, viewcadAttributeReference);

				// Thickness is copied in drawing units here, while height and positions are
				// converted.
				viewcadAttributeReference.m_EntityThickness = attributeRefObj.Thickness;
				double[] vector = attributeRefObj.Normal.ToArray();
				viewcadAttributeReference.m_Normal = new Vector3D(vector[0], vector[1], vector[2]);

				// properties specific to AttributeRefData
				Autodesk.AutoCAD.Geometry.Point3d tempPoint = UnitsTools.ToNormalizedUnit(attributeRefObj.AlignmentPoint);
				// Computed before alignment is known, because it is used only when the alignment
				// is not left, middle or center.
				double[] alignmentPoint = tempPoint.ToArray();
				viewcadAttributeReference.m_ObliqueAngle = attributeRefObj.Oblique;
				// The scale factor is taken from the linetype scale, not from a text width factor.
				viewcadAttributeReference.m_ScaleFactor = attributeRefObj.LinetypeScale;
				viewcadAttributeReference.m_Height = UnitsTools.ToNormalizedUnit(attributeRefObj.Height);
				// The style is resolved by name through the target, so it must already exist
				// there.
				viewcadAttributeReference.m_TextStyleSerial = target.GetTextStyleIndex(attributeRefObj.TextStyleName);
				viewcadAttributeReference.m_Alignment =
					DataConversionTools.ConvertAlignment(attributeRefObj.HorizontalMode, attributeRefObj.VerticalMode);
				viewcadAttributeReference.m_Rotation = attributeRefObj.Rotation;
				Autodesk.AutoCAD.Geometry.Point3d insertionPoint = UnitsTools.ToNormalizedUnit(attributeRefObj.Position);
				double[] points = insertionPoint.ToArray();

				viewcadAttributeReference.m_InsertionPoint = new Point3D(points[0], points[1], points[2]);
				viewcadAttributeReference.m_TextString = attributeRefObj.TextString;
				viewcadAttributeReference.m_TagString = attributeRefObj.Tag;
				viewcadAttributeReference.m_FieldLength = attributeRefObj.FieldLength;
				viewcadAttributeReference.m_Invisible = attributeRefObj.Invisible;
				viewcadAttributeReference.m_Constant = attributeRefObj.IsConstant;

				viewcadAttributeReference.m_FieldLength = attributeRefObj.FieldLength;
				viewcadAttributeReference.m_Backward = attributeRefObj.IsMirroredInX;
				viewcadAttributeReference.m_UpsideDown = attributeRefObj.IsMirroredInY;

				// For left alignment the insertion position doubles as the alignment point; for all
				// other alignments the converted AlignmentPoint is used.
				if (viewcadAttributeReference.m_Alignment == AcAlignment.acAlignLeft)
				{
					viewcadAttributeReference.m_TextalignmentPoint = new Point3D(points[0], points[1], points[2]);
				}
				else
				{
					viewcadAttributeReference.m_TextalignmentPoint = new Point3D(alignmentPoint[0], alignmentPoint[1], alignmentPoint[2]);
				}

				// Add new VIEWCAD object to VIEWCAD's database
				ISnapIn attributeReferenceEntity = target.CreateEntity(viewcadAttributeReference);
				return attributeReferenceEntity.SerialNumber;
		}
	}
}
