using System;
using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.ForeignCad.Importer;
using Trimble.Vce.ForeignCad.Text;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Handles converting the text to our format.
	/// </summary>
	public class DwgTextTranslator : ADwgCommonObjectTranslator
	{
		/// <summary>
		/// Translates all the properties of an Autodesk.AutoCAD.DatabaseServices.DBText
		/// object from the source file to the format expected by VIEWCAD.
		/// </summary>
		/// <param name="obj">The Autodesk.AutoCAD.DatabaseServices.DBText object.</param>
		/// <param name="source">Source file.</param>
		/// <param name="target">The import target.</param>
		public override uint Translate(Autodesk.AutoCAD.DatabaseServices.DBObject obj, IImportSource source, IImportTarget target)
		{
			// Only ForeignCadImportException is caught and logged; any other exception propagates
			// to the caller.
			try
			{
				// obj is expected to be a DBText; any other type leaves textObj null.
				Autodesk.AutoCAD.DatabaseServices.DBText textObj = obj as Autodesk.AutoCAD.DatabaseServices.DBText;

				// Create new Text (VCE) object that will be added (translated) to VCE's database
				TextData vceText = new TextData();

				applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, vceText);

				// Thickness and Normal properties are optional
				vceText.m_EntityThickness = textObj.Thickness;

				double[] normals = textObj.Normal.ToArray();
				vceText.m_Normal = new Vector3D(normals[0], normals[1], normals[2]);

				// Text Specific Properties
				vceText.m_Height = UnitsTools.ToNormalizedUnit(textObj.Height);
				vceText.m_WidthFactor = textObj.WidthFactor;
				vceText.m_Oblique = textObj.Oblique;

				Autodesk.AutoCAD.Geometry.Point3d newPoint0 = UnitsTools.ToNormalizedUnit(textObj.Position);
				double[] point0 = newPoint0.ToArray();
				vceText.m_Point0 = new Point3D(point0[0], point0[1], point0[2]);
				Autodesk.AutoCAD.Geometry.Point3d newAlignmentPoint = UnitsTools.ToNormalizedUnit(textObj.AlignmentPoint);
				double[] alignmentPoint = newAlignmentPoint.ToArray();
				vceText.m_TextString = textObj.TextString;
				vceText.m_RotateAngle = textObj.Rotation;
				vceText.m_BackWard = textObj.IsMirroredInX;
				vceText.m_Alignment = DataConversionTools.ConvertAlignment(textObj.HorizontalMode, textObj.VerticalMode);
				// Left alignment reuses the converted Position; every other
				// alignment takes the converted AlignmentPoint.
				if (vceText.m_Alignment == AcAlignment.acAlignLeft)
				{
					vceText.m_AlignmentPoint = new Point3D(point0[0], point0[1], point0[2]);
				}
				else
				{
					vceText.m_AlignmentPoint = new Point3D(alignmentPoint[0], alignmentPoint[1], alignmentPoint[2]);
				}

				// The text style is looked up by name in the target.
				vceText.m_TextStyleSerial = target.GetTextStyleIndex(textObj.TextStyleName);

				// Add new VCE object to VCE's database
				ISnapIn textEntity = target.CreateEntity(vceText);
				return textEntity.SerialNumber;
			}
			catch (ForeignCadImportException ex)
			{
				// The format receives the exception message and the object id, in that order.
				string errorMessage = AeccTBCImportRes.
					AECC_TBCI_ERROR_ACAD_GENERIC_TRANSLATION_ERROR_FORMAT;
						errorMessage = String.Format(errorMessage,
							                   ex.Message,
							                   obj.Id.ToString());
				logErrorMessage(errorMessage);
				// Zero is returned as the serial number when translation fails.
				return 0;
			}
		}
	}
}
