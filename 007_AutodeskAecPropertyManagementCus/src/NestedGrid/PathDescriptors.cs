using System;

using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    /// <summary>
    /// Read-only entry that shows a path of a nested grid (its indices through the nested grids),
    /// one-based for display. Name, texts and return type come from the member of the same name in
    /// the class descriptor given.
    /// </summary>
    public abstract class PathDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        protected PathDescriptor(ClassDescriptor classDesc, string memberName)
        {
            Name = memberName;
            int index = classDesc.findLocalizableMember(memberName);
            // A member the class doesn't describe keeps its name as display name.
            if (-1 < index)
            {
                PropertyDescriptor member = classDesc.LocalizableProperties[index] as PropertyDescriptor;
                DisplayName = member.DisplayName;
                Description = member.Description;
                ReturnType = member.ReturnType;
            }
            else
            {
                DisplayName = memberName;
                Description = memberName;
            }

            CompareType = PropertyManagement.CompareType.EXACT;
            UnitType = Aec.BuiltinType.kNonUnit;
            EditorType = System.Enum.GetName(typeof(Aec.UserInterfaceEditorType), Aec.UserInterfaceEditorType.kNoEditor);
            ValueProvider = this;
        }

        /// <summary>
        /// The path of obj, or null for an object this descriptor doesn't read.
        /// </summary>
        protected abstract System.Collections.Generic.IList<int> getPath(Object obj);

        /// <summary>
        /// Null for an empty path, so it shows as no value. The object's own path is left as it is;
        /// for example, stored 0, 2 shows as 1, 3.
        /// </summary>
        public virtual Object getPropertyValue(Object obj)
        {
            System.Collections.Generic.IList<int> path = getPath(obj);
            if (path == null || path.Count == 0)
                return null;
            IntegerCollection editorPath = new IntegerCollection();
            for (int i = 0; i < path.Count; i++)
                editorPath.Add(path[i] + 1);
            return editorPath;
        }
    }

    /// <summary>
    /// Path of the primary cell of a cell merge.
    /// </summary>
    public class OverridePrimaryPathDescriptor : PathDescriptor
    {
        public OverridePrimaryPathDescriptor(ClassDescriptor classDesc) : base(classDesc, "PrimaryPath") { }

        protected override System.Collections.Generic.IList<int> getPath(Object obj)
        {
            NestedGridCellMergeData merge = obj as NestedGridCellMergeData;
            return merge == null ? null : merge.PrimaryPath;
        }
    }

    /// <summary>
    /// Path of the secondary cell of a cell merge.
    /// </summary>
    public class OverrideSecondaryPathDescriptor : PathDescriptor
    {
        public OverrideSecondaryPathDescriptor(ClassDescriptor classDesc) : base(classDesc, "SecondaryPath") { }

        protected override System.Collections.Generic.IList<int> getPath(Object obj)
        {
            NestedGridCellMergeData merge = obj as NestedGridCellMergeData;
            return merge == null ? null : merge.SecondaryPath;
        }
    }

    /// <summary>
    /// Path of the edge whose profile is overridden.
    /// </summary>
    public class EdgePathDescriptor : PathDescriptor
    {
        public EdgePathDescriptor(ClassDescriptor classDesc) : base(classDesc, "EdgePath") { }

        protected override System.Collections.Generic.IList<int> getPath(Object obj)
        {
            NestedGridEdgeProfileOverride edge = obj as NestedGridEdgeProfileOverride;
            return edge == null ? null : edge.EdgePath;
        }
    }
}
