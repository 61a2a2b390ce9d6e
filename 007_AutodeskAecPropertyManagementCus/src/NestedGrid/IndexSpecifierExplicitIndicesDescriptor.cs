/*
 * Shows the explicit indices of a nested grid cell or edge assignment as a read-only integer list.
 * getPropertyValue picks the cell or edge specifier based on the assignment type and passes it to
 * getIndices. getIndices returns a new IntegerCollection holding each stored index plus one.
 * Specifiers that are not explicit, empty index arrays and any other object all give null.
 */
using System;
using System.Text;
using Autodesk.Aec.PropertyManagement;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class IndexSpecifierExplicitIndicesDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public IndexSpecifierExplicitIndicesDescriptor()
        {
            Name = "AssignmentIndices";
            DisplayName = StringResourceManager.GetString("NestedGrid.IndexSpecifier");
            Description = DisplayName;

            CompareType = PropertyManagement.CompareType.EXACT;
            UnitType = Aec.BuiltinType.kNonUnit;
            EditorType = System.Enum.GetName(typeof(Aec.UserInterfaceEditorType), Aec.UserInterfaceEditorType.kNoEditor);
            ValueProvider = this;
        }

        public virtual Object getPropertyValue(Object obj)
        {
            if (obj is Aec.DatabaseServices.NestedGridCellAssignment)
            {
                Aec.DatabaseServices.NestedGridCellAssignment assign = obj as Aec.DatabaseServices.NestedGridCellAssignment;
                // Cell assignments expose their specifier as CellSpecifier and edge assignments as
                // EdgeSpecifier, and both go through the same getIndices.
                return getIndices(assign.CellSpecifier);
            }
            else if (obj is Aec.DatabaseServices.NestedGridEdgeAssignment)
            {
                Aec.DatabaseServices.NestedGridEdgeAssignment assign = obj as Aec.DatabaseServices.NestedGridEdgeAssignment;                
                return getIndices(assign.EdgeSpecifier);
            }
            return null;
        }

        protected Object getIndices(Aec.DatabaseServices.IndexSpecifier spec)
        {
            if (spec is Aec.DatabaseServices.IndexSpecifierExplicit)
            {
                Aec.DatabaseServices.IndexSpecifierExplicit indices = spec as Aec.DatabaseServices.IndexSpecifierExplicit;
                int nCount = indices.IndexArray.Count;
                // An empty explicit array returns null rather than an empty collection.
                if (nCount > 0)
                {
                    IntegerCollection coll = indices.IndexArray;
                    // The results go into a separate collection, so the +1 shift is never written
                    // into the specifier's own IndexArray.
                    IntegerCollection editorColl = new IntegerCollection();
                    for(int i=0; i<nCount; i++)
                        editorColl.Add(coll[i]+1);
                    return editorColl;
                }
            }
            return null;
        }
    }
}
