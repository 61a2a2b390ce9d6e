/*
 * Gives leader entities a true/false "Associative" property. The descriptor is its own value
 * provider, so the property system calls getPropertyValue on it directly. That method opens a
 * transaction through PropertyUtilities, reads the leader's extension dictionary and scans its
 * keys, then commits or aborts the transaction and always disposes it.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.Leader
{
	/// <summary>
	/// The associative property for the leader object.
	/// 
	/// <para>
	/// Reports whether the leader's extension dictionary holds
	/// a dimension associativity entry.
	/// </para>
	/// </summary>
	internal class LeaderAssociativePropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		private enum Constants
		{
			IDS_OPM_HATCHASSOC			= 111,
		}
		#region Constructors
		public LeaderAssociativePropertyDescriptor()
		{
			Name = "Associative";
			// One localized resource string serves as both the display name and the description.
			LocalizableString locName = new LocalizableString(LocalizableString.CommonResourceDll.sys16, (uint)Constants.IDS_OPM_HATCHASSOC);
			DisplayName = locName.LocalText;
			Description = locName.LocalText;
			// Boolean comparison matches the true/false values that getPropertyValue returns.
			base.CompareType = Autodesk.Aec.PropertyManagement.CompareType.Boolean;
			// Registering itself here is what routes value requests to getPropertyValue below.
			ValueProvider = this;
		}
		#endregion
		#region IPropertyValueProvider implementation
        /// <summary>
        /// Get the leader entity's associativity property value.
		/// </summary>
		/// <param name="obj">The leader entity.</param>
		/// <returns>Returns the leader's associativity property value.</returns>
        public virtual object getPropertyValue(object obj)
        {
            // Any object that fails the Leader check gets false without a transaction ever being
            // started.
            object objResult    = false;
            if (ClassValidator.isDerivedFrom(obj, typeof(Autodesk.AutoCAD.DatabaseServices.Leader)))
            {
                objResult           = false;
                Autodesk.AutoCAD.DatabaseServices.Leader leader       = (Autodesk.AutoCAD.DatabaseServices.Leader) obj;
                TransactionManager transMan = Autodesk.Aec.PropertyManagement.PropertyUtilities.getTransactionManager(leader.ObjectId);
                Transaction trans           = Autodesk.Aec.PropertyManagement.PropertyUtilities.startTransaction(transMan);

                try
                {
                    ObjectId extDictId  = leader.ExtensionDictionary;
                    // A leader without an extension dictionary has an invalid id here and keeps
                    // the false result.
                    if (extDictId.IsValid)
                    {
                        // The object is opened read-only. If it is not a DBDictionary, the result
                        // stays false.
                        object                      dbObj       = transMan.GetObject(extDictId, OpenMode.ForRead, false, false);
                        DBDictionary extensionDict  = dbObj as DBDictionary;
                        if (null != extensionDict)
                        {
                            foreach (DBDictionaryEntry entry in extensionDict)
                            {
                                System.Collections.DictionaryEntry de = entry;
                                // Only the entry keys are compared and no entry value is opened.
                                // The loop stops at the first match.
                                if (de.Key.ToString() == "ACAD_DIMASSOC")
                                {
                                    objResult   = true;
                                    break;
                                }
                            }
                        }
                    }
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.commit(trans);
                }
                catch
                {
                    // The exception is swallowed after the abort, so the caller gets whatever
                    // objResult held when the failure happened instead of an error.
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.abort(trans);
                }
                finally
                {
                    // Runs on every path, so the transaction is disposed whether it was committed
                    // or aborted.
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.dispose(trans);
                }
            }
            return objResult;
        }
        #endregion
	}
}
