/*
 * Turns any enumerable object into a VertexObjectList holding each item it yields, so a collection
 * of vertices can be shown as one Vertices property.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class VertexObjectList : List<object>
    {
        public VertexObjectList()
        { }
    }

    public class EnumerableVerticesPropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public EnumerableVerticesPropertyDescriptor()
        {
            Name = "Vertices";
            DisplayName = StringResourceManager.Vertices;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        public virtual object getPropertyValue(object obj)
        {
            // Items whose read throws InvalidCastException are dropped and the rest are kept. The
            // enumerator goes to PropertyUtilities.disposeOfObject after the walk. For example, a
            // sequence of three points gives a list of three, while an empty sequence gives null
            // rather than an empty list.
            if (!(obj is IEnumerable))
            {
                return null;
            }

            IEnumerable enumerable = obj as IEnumerable;
            IEnumerator iterator = enumerable.GetEnumerator();
            VertexObjectList vertexObjects = new VertexObjectList();
            while(iterator.MoveNext())
            {
                try
                {
                    vertexObjects.Add(iterator.Current);
                }
                catch(System.InvalidCastException)
                {
                    //skip cast exceptions
                }
            }

            PropertyUtilities.disposeOfObject(iterator);

            if (vertexObjects.Count > 0)
            {
                return vertexObjects;
            }

            return null;
        }

        #endregion
    }
}
