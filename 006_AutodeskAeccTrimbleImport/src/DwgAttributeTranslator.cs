/*
 * Converts AutoCAD attribute definitions into the importer's attribute data, creates a matching
 * entity through the import target, and remembers which definitions were converted. Translate
 * fills the data from the definition and picks the text alignment point by justification. It then
 * records the definition's ObjectId with the new serial number. IsTranslated reports whether an id
 * was recorded by an earlier Translate call on the same instance.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.ForeignCad.Importer;
using Trimble.Vce.ForeignCad.AttributeDef;

using AcAlignment = Trimble.Vce.ForeignCad.Importer.AcAlignment;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgAttributeTranslator : ADwgCommonObjectTranslator
    {
        /// <summary>
        /// Maps each translated definition's ObjectId to the serial number of the entity created
        /// for it. Only the first serial per id is kept.
        /// </summary>
        private Dictionary<ObjectId, UInt32> m_TranslatedAttributes;

        public DwgAttributeTranslator() : base()
        {
            m_TranslatedAttributes = new Dictionary<ObjectId, UInt32>();
        }

        public override UInt32 Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // obj must be an AttributeDefinition; otherwise the cast gives null and the first
            // member access throws.
            AttributeDefinition attrDef = obj as AttributeDefinition;
            AttributeData data = new AttributeData();

            applyViewableData(obj as Entity, target, data);

            // Thickness, like the oblique and rotation angles, is copied without unit
            // normalization, whereas height and both points are normalized.
            data.m_EntityThickness = attrDef.Thickness;
            Double[] normalArray = attrDef.Normal.ToArray();
            data.m_Normal = new Vector3D(normalArray[0], normalArray[1], normalArray[2]);
            Point3d alignPoint = UnitsTools.ToNormalizedUnit(attrDef.AlignmentPoint);
            Double[] alignPointArray = alignPoint.ToArray();
            data.m_ObliqueAngle = attrDef.Oblique;
            data.m_ScaleFactor = attrDef.LinetypeScale;
            data.m_Height = UnitsTools.ToNormalizedUnit(attrDef.Height);
            // The text style is referenced by the index the target returns for the style name, not
            // by the name itself.
            data.m_TextStyleSerial = target.GetTextStyleIndex(attrDef.TextStyleName);
            data.m_Alignment = DataConversionTools.ConvertAlignment(attrDef.HorizontalMode, attrDef.VerticalMode);
            data.m_Rotation = attrDef.Rotation;
            Double[] positionArray = UnitsTools.ToNormalizedUnit(attrDef.Position).ToArray();
            data.m_InsertionPoint = new Point3D(positionArray[0], positionArray[1], positionArray[2]);
            data.m_PromptString = attrDef.Prompt;
            data.m_TagString = attrDef.Tag;
            data.m_DefaultString = attrDef.TextString;
            data.m_FieldLength = attrDef.FieldLength;
            data.m_Invisible = attrDef.Invisible;
            data.m_Constant = attrDef.Constant;
            data.m_Preset = attrDef.Preset;
            data.m_Verify = attrDef.Verifiable;
            data.m_Backward = attrDef.IsMirroredInX;
            data.m_UpsideDown = attrDef.IsMirroredInY;

            // For left justification the text alignment point is taken from the
            // insertion position. Every other justification uses the definition's own alignment
            // point.
            if (data.m_Alignment == AcAlignment.LEFT)
            {
                data.m_TextalignmentPoint = new Point3D(positionArray[0], positionArray[1], positionArray[2]);
            }
            else
            {
                data.m_TextalignmentPoint = new Point3D(alignPointArray[0], alignPointArray[1], alignPointArray[2]);
            }


            ISnapIn snapIn = target.CreateEntity(data);
            // Translating the same definition twice creates a second entity, but the map keeps the
            // first serial while the new one is still returned.
            if (!m_TranslatedAttributes.ContainsKey(attrDef.Id))
            {
                m_TranslatedAttributes.Add(attrDef.Id, snapIn.SerialNumber);
            }
            return snapIn.SerialNumber;

        }

        #region Public API

        /// <summary>
        /// True once Translate has run for the definition with this id on this instance.
        /// </summary>
        public bool IsTranslated(ObjectId id)
        {
            return m_TranslatedAttributes.ContainsKey(id);
        }

        #endregion

    }
}
