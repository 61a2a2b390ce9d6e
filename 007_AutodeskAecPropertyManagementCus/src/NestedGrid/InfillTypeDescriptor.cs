/*
 * Reports the kind of infill in a nested grid and, for styled infills, the style name.
 * InfillTypeDescriptor maps NestedGridInfillArch to a style label and NestedGridInfillDefinition
 * to a simple-panel label, then corrects the label for arch infills that carry no style. Its
 * hasStyle test is shared with InfillStyleNameDescriptor, which returns a style name only when
 * that test passes.
 */
using System;
using Autodesk.Aec;
using Autodesk.Aec.PropertyManagement;
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class InfillTypeDescriptor : TypePropertyDescriptor
    {
        public InfillTypeDescriptor()
            : base(StringResourceManager.GetString("NestedGrid.Infill.Type"))
        {
            Add( typeof(Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch), StringResourceManager.GetString("NestedGrid.Infill.Type.Style"));
            Add( typeof( Autodesk.Aec.DatabaseServices.NestedGridInfillDefinition ), StringResourceManager.GetString("NestedGrid.Infill.Type.SimplePanel"));
        }

        /// <summary>
        /// The base lookup runs first, and only a non-null result is corrected. For example, an
        /// arch infill with a style keeps the style label, while one whose InfillStyleId is null
        /// reports the same label as a NestedGridInfillDefinition.
        /// </summary>
        public override object getPropertyValue(object obj)
        {
            object o = base.getPropertyValue(obj);
            if (null != o && obj is Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch)
            {
                Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch nGrid = obj as Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch;
                if (nGrid.InfillStyleId.IsNull)
                {
                    o = base.GetTypeName( typeof( Autodesk.Aec.DatabaseServices.NestedGridInfillDefinition ) );
                }
            }
            return o;
        }

        /// <summary>
        /// True only for a NestedGridInfillArch with a non-null style id; every other object, null
        /// included, gives false.
        /// </summary>
        internal static bool hasStyle( object obj )
        {
            if (obj is Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch)
            {
                Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch nGrid = obj as Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch;
                return !nGrid.InfillStyleId.IsNull;
            }
            return false;
        }
    }

    public class InfillStyleNameDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        internal enum Constants : int
        {
            IDS_AECMATERIALDEF_DISPID_STYLE_NAME = 21759
        }

        public InfillStyleNameDescriptor()
        {
            Name = "StyleName";
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APXBase, (int)Constants.IDS_AECMATERIALDEF_DISPID_STYLE_NAME);
            DisplayName = localstring.LocalText;
            Description = localstring.LocalText;
            this.CompareType = CompareType.EditableText;
            this.UnitType = BuiltinType.None;
            this.EditorType = System.Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.StyleComboBox);
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// hasStyle guarantees that obj is a NestedGridInfillArch, so the as-cast below cannot
        /// yield null; without a style, the property is null.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (InfillTypeDescriptor.hasStyle(obj))
            {
                Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch nGrid = obj as Autodesk.Aec.Arch.DatabaseServices.NestedGridInfillArch;
                return PropertyUtilities.getStyleName(nGrid.InfillStyleId);
            }
            return null;
        }

        #endregion
    }
}
