// Stand-in for the CAD host's property-management framework: finds the provider factories of the
// loaded assemblies (every public class with a parameterless constructor that implements
// IPropertyProviderFactory, also in assemblies loaded later), indexes them by their supported types,
// and makes the provider tree for one object or two: below a root provider, the providers of the
// factories for the objects' id type (given the ids) and for their class and its base classes
// (given the opened objects); for two objects, the types both share.
using System;
using System.Collections;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class PropertyProviderManager
    {
        private static PropertyProviderManager s_instance;
        private Hashtable m_factories = new Hashtable();
        private Hashtable m_assemblies = new Hashtable();

        private PropertyProviderManager() { }

        public static PropertyProviderManager getInstance()
        {
            if (s_instance == null)
            {
                PropertyProviderManager manager = new PropertyProviderManager();
                AppDomain.CurrentDomain.AssemblyLoad += delegate(object sender, AssemblyLoadEventArgs e) { manager.registerFactories(e.LoadedAssembly); };
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    manager.registerFactories(assembly);
                s_instance = manager;
            }
            return s_instance;
        }

        private void registerFactories(Assembly assembly)
        {
            lock (m_assemblies)
            {
                if (m_assemblies.Contains(assembly) || assembly.IsDynamic)
                    return;
                m_assemblies[assembly] = assembly;
            }
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (!isFactory(type))
                    continue;
                IPropertyProviderFactory factory = (IPropertyProviderFactory)Activator.CreateInstance(type);
                foreach (Type supported in factory.SupportedTypes)
                {
                    lock (m_factories)
                    {
                        ArrayList factories = m_factories[supported] as ArrayList;
                        if (factories == null)
                            m_factories[supported] = factories = new ArrayList();
                        factories.Add(factory);
                    }
                }
            }
        }

        /// <summary>
        /// A public class with a parameterless constructor that implements IPropertyProviderFactory;
        /// a type that can't be loaded (its assembly needs one that is missing) is none.
        /// </summary>
        private static bool isFactory(Type type)
        {
            try
            {
                return type != null && type.IsClass && !type.IsAbstract && type.IsVisible && !type.ContainsGenericParameters &&
                    typeof(IPropertyProviderFactory).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>The factories registered for exactly this type.</summary>
        public ArrayList getFactories(Type type)
        {
            lock (m_factories)
            {
                ArrayList factories = m_factories[type] as ArrayList;
                return factories == null ? new ArrayList() : new ArrayList(factories);
            }
        }

        /// <summary>
        /// The root provider, named name and displayName, holding obj1 and obj2 (either may be null),
        /// with the providers that the factories made for them below it.
        /// </summary>
        public IPropertyProvider createProvider(object obj1, object obj2, string name, string displayName, IPropertyProvider parent)
        {
            SimplePropertyProvider root = new SimplePropertyProvider(obj1, obj2, name, displayName, parent);
            object opened1 = open(obj1);
            object opened2 = open(obj2);
            ArrayList types = null;
            if (obj1 != null)
                types = lookupTypes(obj1, opened1);
            if (obj2 != null)
            {
                ArrayList types2 = lookupTypes(obj2, opened2);
                if (types == null)
                    types = types2;
                else
                {
                    foreach (Type type in types.ToArray())
                    {
                        if (!types2.Contains(type))
                            types.Remove(type);
                    }
                }
            }
            if (types == null)
                return root;

            ArrayList used = new ArrayList();
            foreach (Type type in types)
            {
                bool isIdType = type == typeof(ObjectId) || type == typeof(Autodesk.Aec.DatabaseServices.ObjectId);
                foreach (IPropertyProviderFactory factory in getFactories(type))
                {
                    if (used.Contains(factory))
                        continue;
                    used.Add(factory);
                    IPropertyProvider provider = isIdType ? factory.createProvider(obj1, obj2, root) : factory.createProvider(opened1, opened2, root);
                    if (provider != null)
                        root.ChildProviders.Add(provider);
                }
            }
            return root;
        }

        /// <summary>The id's type, if obj is an id, then the object's class and its base classes.</summary>
        private static ArrayList lookupTypes(object obj, object opened)
        {
            ArrayList types = new ArrayList();
            if (PropertyUtilities.isObjectId(obj) || PropertyUtilities.isAecObjectId(obj))
                types.Add(obj.GetType());
            for (Type type = opened == null ? null : opened.GetType(); type != null; type = type.BaseType)
                types.Add(type);
            return types;
        }

        /// <summary>The object an id refers to (null for a null id), or the object itself.</summary>
        private static object open(object obj)
        {
            if (!PropertyUtilities.isObjectId(obj) && !PropertyUtilities.isAecObjectId(obj))
                return obj;
            ObjectId id = PropertyUtilities.getObjectId(obj);
            if (id.IsNull)
                return null;
            TransactionManager tm = PropertyUtilities.getTransactionManager(id);
            Transaction tr = PropertyUtilities.startTransaction(tm);
            try
            {
                DBObject dbObj = PropertyUtilities.getObject(id, tm);
                PropertyUtilities.commit(tr);
                return dbObj;
            }
            catch (System.Exception)
            {
                PropertyUtilities.abort(tr);
                throw;
            }
            finally
            {
                PropertyUtilities.dispose(tr);
            }
        }
    }
}
