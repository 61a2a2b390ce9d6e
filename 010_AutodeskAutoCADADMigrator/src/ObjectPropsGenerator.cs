/*
 * Chooses the ObjectProps wrapper for a value from its declared type.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class ObjectPropsGenerator
    {
        /// <summary>
        /// Checks run in order: string-like, then IList, then ICollection, then anything else.
        /// IList is tested before ICollection because every IList is also an ICollection. The value
        /// is cast with as, so a value that does not match the chosen interface is wrapped as null.
        /// </summary>
        public static ObjectProps GetObjectProps(Type type, object obj)
        {
            if (StringLikeProperty.IsStringLike(type))
            {
                return new StringLikeProperty(obj);
            }
            else if (ListProperty.IsListObject(type))
            {
                return new ListProperty(obj as IList);
            }
            else if (CollectionProperty.IsCollectionObject(type))
            {
                return new CollectionProperty(obj as ICollection);
            }
            else
            {
                return new CustomizationProperty(obj);
            }
        }
    }
}
