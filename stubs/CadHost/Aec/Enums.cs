// Stand-in for the CAD host's architecture layer: the enums of namespace Autodesk.Aec that the
// property-management framework and its providers use (every spelling the callers use).
namespace Autodesk.Aec
{
    /// <summary>How a provider's properties are grouped and offered in the property palette.</summary>
    public enum PropertyCollectionBehaviorType
    {
        None,
        Checkbox,
        RadioButton,
        /// <summary>Applies to objects of the type and of every type derived from it.</summary>
        Generic,
        /// <summary>Applies to objects of exactly the type.</summary>
        TypeSpecific,
        RemainsWhenEmpty,
        IncludeAllExcludePartialCollections,
        Additive,
        category,
        PCBT_COMPOUND
    }

    /// <summary>Unit of a property's value.</summary>
    public enum BuiltinType
    {
        NONE,
        None = NONE,
        kNonUnit = NONE,
        Distance,
        CURVE = Distance,
        ANGLE,
        BYTE
    }

    /// <summary>Editor that the palette offers for a property.</summary>
    public enum UserInterfaceEditorType
    {
        NONE,
        kNoEditor = NONE,
        Read,
        Text,
        Textbox,
        Numericbox,
        Integerbox,
        Checkbox,
        DoubleSpinner,
        OPTIONS,
        EnumPickerList,
        YesNoComboBox,
        StyleComboBox,
        ANGLE_EDITORTYPE,
        MATERIAL_EDITORTYPE
    }
}
