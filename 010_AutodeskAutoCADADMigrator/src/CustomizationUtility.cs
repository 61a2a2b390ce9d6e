using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CustomizationUtility
    {
        /// <summary>
        /// True when both objects are null or both are not.
        /// </summary>
        public static bool ObjectsNullStateSame(object obj1, object obj2)
        {
            return (obj1 == null) == (obj2 == null);
        }

        /// <summary>
        /// True when both objects are null or both are of exactly the same type.
        /// </summary>
        public static bool ObjectsTypeSame(object obj1, object obj2)
        {
            if (obj1 == null || obj2 == null)
            {
                return obj1 == null && obj2 == null;
            }
            return obj1.GetType() == obj2.GetType();
        }

        public static object[] CopyCollctionToArray(ICollection collection)
        {
            object[] array = new object[collection.Count];
            collection.CopyTo(array, 0);
            return array;
        }

        public static List<bool> MakeBoolList(int count, bool value)
        {
            List<bool> list = new List<bool>(count);
            for (int i = 0; i < count; i++)
            {
                list.Add(value);
            }
            return list;
        }
    }
}
