// Stand-in for the CAD host's property-management framework: the vertices of an object of type
// TTYPE, read one by one through its method MethodGet(index), as a Point3dCollection. The count
// comes from its member MethodCount; for an object without one, DefaultCount (-1: read until
// MethodGet refuses an index).
using System;
using System.Reflection;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.PropertyManagement
{
    public abstract class _GGetVerticesPropertyDescriptor<TTYPE, TINDEX> : SimplePropertyDescriptor, IPropertyValueProvider
    {
        protected _GGetVerticesPropertyDescriptor(string name, LocalizableString locName, BuiltinType type, UserInterfaceEditorType editor)
        {
            Name = name;
            DisplayName = locName.LocalText;
            Description = DisplayName;
            UnitType = type;
            EditorType = Enum.GetName(typeof(UserInterfaceEditorType), editor);
            ReturnType = typeof(Point3dCollection).FullName;
            CompareType = CompareType.Iterable;
            MethodGet = "GetPointAt";
            MethodCount = "NumberOfVertices";
            ValueProvider = this;
        }

        public string MethodGet { get; set; }
        public string MethodCount { get; set; }
        protected int DefaultCount { get; set; } = -1;

        public virtual object getPropertyValue(object obj)
        {
            if (!(obj is TTYPE))
                return null;
            Type type = obj.GetType();
            MethodInfo get = type.GetMethod(MethodGet, new Type[] { typeof(TINDEX) });
            if (get == null)
                return null;
            int count = DefaultCount;
            PropertyInfo countProperty = type.GetProperty(MethodCount);
            MethodInfo countMethod = type.GetMethod(MethodCount, Type.EmptyTypes);
            if (countProperty != null)
                count = Convert.ToInt32(countProperty.GetValue(obj, null));
            else if (countMethod != null)
                count = Convert.ToInt32(countMethod.Invoke(obj, null));

            Point3dCollection vertices = new Point3dCollection();
            for (int i = 0; count < 0 || i < count; i++)
            {
                object index = Convert.ChangeType(i, typeof(TINDEX));
                try
                {
                    vertices.Add((Point3d)get.Invoke(obj, new object[] { index }));
                }
                catch (TargetInvocationException)
                {
                    if (count >= 0)
                        throw;
                    break;
                }
            }
            return vertices;
        }
    }
}
