// Stand-in for the CAD host's architecture layer: queries on in-place editing. A drawing is in
// in-place edit mode while it holds an in-place editor.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public static class InplaceEditorUtilities
    {
        /// The drawing's in-place editor; null when it isn't in in-place edit mode.
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId InplaceEditorIdInInPlaceEditMode(Database database) =>
            Editor(database)?.ObjectId ?? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;

        /// The entity edited in place; null when none is.
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId EntityIdInInPlaceEditMode(Database database) =>
            Editor(database)?.EntityId ?? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;

        /// The edit entities of the drawing's in-place editor (none when it has no editor).
        public static ObjectIdCollection GetInplaceEditEntitiesInInPlaceEditMode(Database database)
        {
            InplaceEditor editor = Editor(database);
            return new ObjectIdCollection(editor == null ? new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]
                : database.Objects.OfType<EditInPlaceProfile>().Where(e => !e.IsErased && e.EditorId == editor.ObjectId).Select(e => e.ObjectId).ToArray());
        }

        /// The entity that the edit entity editInPlaceEntityId edits; null for any other object.
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId FindParentEntityIdForInplaceEditEntityId(Autodesk.AutoCAD.DatabaseServices.ObjectId editInPlaceEntityId)
        {
            if (editInPlaceEntityId.IsNull || !(editInPlaceEntityId.GetObject(OpenMode.ForRead) is EditInPlaceProfile edit) || edit.EditorId.IsNull)
                return Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            return ((InplaceEditor)edit.EditorId.GetObject(OpenMode.ForRead)).EntityId;
        }

        private static InplaceEditor Editor(Database database) =>
            database.Objects.OfType<InplaceEditor>().FirstOrDefault(e => !e.IsErased);
    }
}
