using System;
using Autodesk.Aec;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    /// <summary>
    /// Name of the profile an edge profile override gives its edge, edited through a style combo
    /// box. It is null when the override names no profile or the object is no override.
    /// </summary>
    public class EdgeProfileNameDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public EdgeProfileNameDescriptor()
        {
            Name = "ProfileName";
            DisplayName = StringResourceManager.GetString("NestedGrid.EdgeProfile.ProfileName");
            Description = DisplayName;
            this.CompareType = CompareType.EditableText;
            this.UnitType = BuiltinType.None;
            this.EditorType = System.Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.StyleComboBox);
            this.ValueProvider = this;
        }

        public virtual object getPropertyValue(object obj)
        {
            if (obj is NestedGridEdgeProfileOverride)
            {
                NestedGridEdgeProfileOverride edge = obj as NestedGridEdgeProfileOverride;
                return PropertyUtilities.getStyleName(edge.ProfileId);
            }
            return null;
        }
    }
}
