// Stand-in for the CAD host's property-management framework: helpers for object ids, transactions,
// class descriptors and the comparison of property values.
using System;
using System.Collections;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class PropertyUtilities
    {
        private static Hashtable s_classDescriptors = new Hashtable();

        private PropertyUtilities() { }

        public static ClassDescriptor loadClassDescriptor(Type type)
        {
            ClassDescriptor classDesc = s_classDescriptors[type] as ClassDescriptor;
            if (classDesc == null)
            {
                classDesc = new ClassDescriptor(type);
                s_classDescriptors[type] = classDesc;
            }
            return classDesc;
        }

        public static bool isObjectId(object obj)
        {
            return obj is ObjectId;
        }

        public static bool isAecObjectId(object obj)
        {
            return obj is Autodesk.Aec.DatabaseServices.ObjectId;
        }

        /// <summary>The id of an id, of an Aec id or of a database object; ObjectId.Null for anything else.</summary>
        public static ObjectId getObjectId(object obj)
        {
            if (obj is ObjectId)
                return (ObjectId)obj;
            if (obj is Autodesk.Aec.DatabaseServices.ObjectId)
                return ((Autodesk.Aec.DatabaseServices.ObjectId)obj).Id;
            if (obj is DBObject)
                return ((DBObject)obj).ObjectId;
            return ObjectId.Null;
        }

        public static Autodesk.Aec.DatabaseServices.ObjectId asAecObjectId(ObjectId id)
        {
            return new Autodesk.Aec.DatabaseServices.ObjectId(id);
        }

        /// <summary>The type of the object, or of the object an id refers to; null when there is none.</summary>
        public static Type getType(object obj)
        {
            if (obj == null)
                return null;
            if (!isObjectId(obj) && !isAecObjectId(obj))
                return obj.GetType();
            ObjectId id = getObjectId(obj);
            if (id.IsNull)
                return null;
            TransactionManager tm = getTransactionManager(id);
            Transaction tr = startTransaction(tm);
            try
            {
                Type type = getObject(id, tm).GetType();
                commit(tr);
                return type;
            }
            catch (System.Exception)
            {
                abort(tr);
                return null;
            }
            finally
            {
                dispose(tr);
            }
        }

        public static TransactionManager getTransactionManager(ObjectId id)
        {
            return id.IsNull || id.Database == null ? null : id.Database.TransactionManager;
        }

        public static Transaction startTransaction(TransactionManager tm)
        {
            return tm == null ? null : tm.StartTransaction();
        }

        public static DBObject getObject(ObjectId id, TransactionManager tm)
        {
            if (tm == null)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NullObjectId);
            return tm.GetObject(id, OpenMode.ForRead, false, false);
        }

        public static void commit(Transaction tr)
        {
            if (tr != null)
                tr.Commit();
        }

        public static void abort(Transaction tr)
        {
            if (tr != null)
                tr.Abort();
        }

        public static void dispose(Transaction tr)
        {
            if (tr != null)
                tr.Dispose();
        }

        /// <summary>Releases what an enumeration or read left; database objects stay with their transaction.</summary>
        public static void disposeOfObject(object obj)
        {
            IDisposable disposable = obj as IDisposable;
            if (disposable != null && !(obj is DBObject))
                disposable.Dispose();
        }

        /// <summary>The name of the style (or table record) an id refers to; null when it has none.</summary>
        public static string getStyleName(ObjectId styleId)
        {
            if (styleId.IsNull)
                return null;
            TransactionManager tm = getTransactionManager(styleId);
            Transaction tr = startTransaction(tm);
            try
            {
                DBObject obj = getObject(styleId, tm);
                string name = null;
                if (obj is Autodesk.Aec.DatabaseServices.DictionaryRecord)
                    name = ((Autodesk.Aec.DatabaseServices.DictionaryRecord)obj).Name;
                else if (obj is SymbolTableRecord)
                    name = ((SymbolTableRecord)obj).Name;
                commit(tr);
                return name;
            }
            catch (System.Exception)
            {
                abort(tr);
                return null;
            }
            finally
            {
                dispose(tr);
            }
        }

        /// <summary>The provider's arePropertiesEquivalent, with any failure taken as "not equivalent".</summary>
        public static bool exceptionlessArePropertiesEquivalent(IPropertyProvider provider)
        {
            try
            {
                return provider.arePropertiesEquivalent();
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether two values of the property are equal, as its CompareType says: angles that differ
        /// by a multiple of pi, texts case sensitive, flags as booleans; otherwise collections item by
        /// item, values with an equality of their own by it, numbers within 1e-10, and other objects
        /// member by member.
        /// </summary>
        public static bool valuesAreEqual(object value1, object value2, IPropertyDescriptor propDesc)
        {
            if (value1 == null || value2 == null)
                return value1 == null && value2 == null;
            switch (propDesc != null ? propDesc.CompareType : CompareType.CompareDummy)
            {
                case CompareType.CT_PLUS_ONE_HUN_EIGHTY_COMPARE:
                    if (isNumber(value1) && isNumber(value2))
                    {
                        double difference = Math.Abs(Convert.ToDouble(value1) - Convert.ToDouble(value2)) % Math.PI;
                        return difference < Tolerance || Math.PI - difference < Tolerance;
                    }
                    break;
                case CompareType.EditableText:
                    if (value1 is string && value2 is string)
                        return string.Equals((string)value1, (string)value2, StringComparison.Ordinal);
                    break;
                case CompareType.Boolean:
                    return Convert.ToBoolean(value1) == Convert.ToBoolean(value2);
            }
            return areEqual(value1, value2, 0);
        }

        private const double Tolerance = 1e-10;

        private static bool isNumber(object value)
        {
            return value is double || value is float || value is int || value is short || value is long || value is byte;
        }

        private static bool areEqual(object value1, object value2, int depth)
        {
            if (value1 == null || value2 == null)
                return value1 == null && value2 == null;
            if (isNumber(value1) && isNumber(value2))
                return Math.Abs(Convert.ToDouble(value1) - Convert.ToDouble(value2)) <= Tolerance;
            Type type = value1.GetType();
            if (value1 is string || value1 is Enum || type.IsPrimitive || value1 is DBObject)
                return value1.Equals(value2);
            if (value1 is IEnumerable && value2 is IEnumerable)
            {
                IEnumerator items1 = ((IEnumerable)value1).GetEnumerator();
                IEnumerator items2 = ((IEnumerable)value2).GetEnumerator();
                while (true)
                {
                    bool more1 = items1.MoveNext();
                    bool more2 = items2.MoveNext();
                    if (more1 != more2)
                        return false;
                    if (!more1)
                        return true;
                    if (!areEqual(items1.Current, items2.Current, depth + 1))
                        return false;
                }
            }
            MethodInfo equals = type.GetMethod("Equals", new Type[] { typeof(object) });
            if (equals.DeclaringType != typeof(object) || depth > 4)
                return value1.Equals(value2);
            if (type != value2.GetType())
                return false;
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length != 0)
                    continue;
                if (!areEqual(property.GetValue(value1, null), property.GetValue(value2, null), depth + 1))
                    return false;
            }
            return true;
        }
    }
}
