/*
 * Wraps a non-generic IList value so it is described by its type and name rather than by its
 * items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class ListProperty : ObjectProps
    {
        #region ctor
        public ListProperty(IList obj)
            :base(obj)
        {
        }
        #endregion ctor

        #region static function
        /// <summary>
        /// True when GetInterfaces of the type includes System.Collections.IList, as it does for
        /// arrays and List&lt;T&gt;. A null type throws ArgumentNullException.
        /// </summary>
        internal static bool IsListObject(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            bool isListType = false;
            Type[] interfaceTypes = type.GetInterfaces();
            foreach (Type itype in interfaceTypes)
            {
                if (itype == typeof(System.Collections.IList))
                {
                    isListType = true;
                    break;
                }
            }
            return isListType;
        }
        #endregion static function

        #region Override methods in ObjectProps
        /// <summary>
        /// Example: a List&lt;string&gt; named Items gives "List`1 = Items;". The result is "null"
        /// when the wrapped value is null.
        /// </summary>
        public override string GetBriefString()
        {
            if (TheObject == null)
            {
                return "null";
            }
            return (TheObject.GetType().Name + " = " + Name + ";");
        }
        #endregion Override methods in ObjectProps
    }
}
