// Stand-in for the CAD host's property-management framework: the vertices of an entity of type
// TEntity that enumerates its sub-objects (by id): the positions of those of type TVertex, as a
// Point3dCollection.
using System;
using System.Collections;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.PropertyManagement
{
    public class _GEnumVerticesPropertyDescriptor<TEntity, TVertex> : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public _GEnumVerticesPropertyDescriptor(string name, LocalizableString locName)
        {
            Name = name;
            DisplayName = locName.LocalText;
            Description = DisplayName;
            ReturnType = typeof(Point3dCollection).FullName;
            EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.Read);
            CompareType = CompareType.Iterable;
            ValueProvider = this;
        }

        public virtual object getPropertyValue(object obj)
        {
            if (!(obj is TEntity) || !(obj is IEnumerable))
                return null;
            Point3dCollection vertices = new Point3dCollection();
            PropertyInfo position = typeof(TVertex).GetProperty("Position");
            foreach (object item in (IEnumerable)obj)
            {
                object vertex = item;
                if (item is ObjectId)
                {
                    ObjectId id = (ObjectId)item;
                    TransactionManager tm = PropertyUtilities.getTransactionManager(id);
                    Transaction tr = PropertyUtilities.startTransaction(tm);
                    try
                    {
                        vertex = PropertyUtilities.getObject(id, tm);
                        PropertyUtilities.commit(tr);
                    }
                    finally
                    {
                        PropertyUtilities.dispose(tr);
                    }
                }
                if (vertex is TVertex && position != null)
                    vertices.Add((Point3d)position.GetValue(vertex, null));
            }
            return vertices;
        }
    }
}
