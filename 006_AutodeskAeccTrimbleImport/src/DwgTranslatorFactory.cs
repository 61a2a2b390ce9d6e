using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aecc.Trimble.Import
{
	/// <summary>
	/// Provides a method of  storing and retrieving translators for objects.
	/// The object Type is used as the Key.
	/// </summary>
	internal class DwgTranslatorFactory
	{
		/// <summary>
		/// One translator per exact object Type; a subclass does not find its base type's entry.
		/// </summary>
		private Dictionary<Type, IDwgObjectTranslator> m_RegisteredTranslators;

		/// <summary>
		/// Default-Constructor.
		/// </summary>
		public DwgTranslatorFactory()
		{
			m_RegisteredTranslators = new Dictionary<Type, IDwgObjectTranslator>();
		}

		/// <summary>
		/// The Count of objects in the Dictionary.
		/// </summary>
		public int Count
		{
			get{ return m_RegisteredTranslators.Count; }
		}

		/// <summary>
		/// Adds a Key and translator object to be stored in the Dictionary.
		/// </summary>
		/// <param name="objType">The type of object.</param>
		/// <param name="translator">The translator.</param>
		public void RegisterTranslator(Type objType, IDwgObjectTranslator translator)
		{
			// The result is discarded, so registering an existing type silently replaces its
			// translator.
			Contains(objType);

			m_RegisteredTranslators[objType] = translator;
		}

		/// <summary>
		/// Removes a Key and translator object.
		/// </summary>
		/// <param name="objType">The type of object.</param>
		public void UnregisterTranslator(Type objType)
		{
			// Removing a type that was never registered is a no-op.
			m_RegisteredTranslators.Remove(objType);
		}

		/// <summary>
		/// Checks to see if a Key has been registered.
		/// </summary>
		/// <param name="objType">The type of object.</param>
		/// <returns>If the Dictionary contains the given key.</returns>
		public bool Contains(Type objType)
		{
			return (m_RegisteredTranslators.ContainsKey(objType));
		}

		/// <summary>
		/// Retrieves a translator from the Dictionary.
		/// If the Key is not present it throws an Exception.
		/// </summary>
		/// <param name="objType">The type of object.</param>
		/// <returns>The translator object.</returns>
		public IDwgObjectTranslator GetTranslator(Type objType)
		{
			// The result is discarded; a missing key raises KeyNotFoundException from the indexer
			// below.
			Contains(objType);

			return m_RegisteredTranslators[objType];
		}
	}
}
