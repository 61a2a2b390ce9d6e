using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Reads a member of the given object and returns it boxed.
    /// </summary>
    public delegate object GetHandler(object source);

    /// <summary>
    /// Compiles member getters into dynamic methods, so reading a member costs no reflective call.
    /// </summary>
    public class DynamicMethodCompiler
    {
        public static GetHandler CreateGetHandler(Type type, FieldInfo fieldInfo)
        {
            DynamicMethod method = new DynamicMethod("Get" + fieldInfo.Name, typeof(object), new Type[] { typeof(object) }, type, true);
            ILGenerator il = method.GetILGenerator();
            loadOwner(il, type);
            il.Emit(OpCodes.Ldfld, fieldInfo);
            boxIfNeeded(il, fieldInfo.FieldType);
            il.Emit(OpCodes.Ret);
            return (GetHandler)method.CreateDelegate(typeof(GetHandler));
        }

        /// <summary>
        /// A property without a public getter throws here; an indexer throws when called.
        /// </summary>
        public static GetHandler CreateGetHandler(Type type, PropertyInfo propertyInfo)
        {
            MethodInfo getter = propertyInfo.GetGetMethod();
            DynamicMethod method = new DynamicMethod("Get" + propertyInfo.Name, typeof(object), new Type[] { typeof(object) }, type, true);
            ILGenerator il = method.GetILGenerator();
            loadOwner(il, type);
            il.Emit(type.IsValueType ? OpCodes.Call : OpCodes.Callvirt, getter);
            boxIfNeeded(il, propertyInfo.PropertyType);
            il.Emit(OpCodes.Ret);
            return (GetHandler)method.CreateDelegate(typeof(GetHandler));
        }

        private static void loadOwner(ILGenerator il, Type type)
        {
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(type.IsValueType ? OpCodes.Unbox : OpCodes.Castclass, type);
        }

        private static void boxIfNeeded(ILGenerator il, Type type)
        {
            if (type.IsValueType)
            {
                il.Emit(OpCodes.Box, type);
            }
        }
    }
}
