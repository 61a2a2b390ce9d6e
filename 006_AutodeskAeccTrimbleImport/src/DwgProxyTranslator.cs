/*
 * Translates a proxy entity by exploding it into ordinary drawing objects. Each object whose exact
 * runtime type has a registered translator is passed to that translator, and all others are
 * skipped. Each exploded object is disposed in a finally block once handled. The sub-translators'
 * serial numbers are discarded, and 0 is returned because no object of its own is created.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Trimble_Interfaces = Trimble.Vce.Interfaces;
using Trimble_Data = Trimble.Vce.Data;
using Trimble_Rawdata = Trimble.Vce.Data.RawData;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgProxyTranslator : ADwgCommonObjectTranslator
    {
        #region IDwgObjectTranslator Members

        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            ProxyEntity proxyEnt = obj as ProxyEntity;

            DBObjectCollection subCollection= new DBObjectCollection();
            proxyEnt.Explode(subCollection);

            if (subCollection.Count > 0)
            {
                foreach (DBObject subObject in subCollection)
                {
                    try
                    {
                        Type t = subObject.GetType();
                        if (Importer.IsTranslatorRegistered(t) == true)
                        {
                            IDwgObjectTranslator translator = Importer.GetTranslator(t);
                            translator.Translate(subObject, source, target);
                        }
                    }
                    finally
                    {
                        subObject.Dispose();
                    }
                }
            }

            return 0;
        }

        #endregion
    }
}
