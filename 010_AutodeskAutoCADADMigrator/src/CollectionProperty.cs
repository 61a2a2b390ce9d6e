/*
 * Wraps a non-generic ICollection value so it is described by its type and name rather than by its
 * contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CollectionProperty : ObjectProps
    {
        #region ctor
        public CollectionProperty(ICollection obj)
            :base(obj)
        {
        }
        #endregion ctor

        #region static function
        /// <summary>
        /// True when GetInterfaces of the type includes System.Collections.ICollection. A type that
        /// implements only the generic ICollection&lt;T&gt; does not count. A null type throws
        /// ArgumentNullException.
        /// </summary>
        internal static bool IsCollectionObject(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            bool isCollectionType = false;
            Type[] interfaceTypes = type.GetInterfaces();
            foreach (Type itype in interfaceTypes)
            {
                if (itype == typeof(System.Collections.ICollection))
                {
                    isCollectionType = true;
                    break;
                }
            }
            return isCollectionType;
        }
        #endregion static function

        #region Override methods in ObjectProps
        /// <summary>
        /// Gives the runtime type name and the member name, e.g. "ArrayList = Items;", or "null"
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
