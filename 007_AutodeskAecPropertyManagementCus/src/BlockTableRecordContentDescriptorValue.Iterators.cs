/*
 * Opens enumerators over the entities of two block table records as a pair, so the caller gets
 * either both or neither; only AutoCAD runtime exceptions are caught, and any other exception
 * passes out.
 */
using System;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public partial class BlockTableRecordContentDescriptorValue
    {
        /// <summary>
        /// Enumerators over the entities of both records; false, with neither, when either record
        /// can't be enumerated.
        /// </summary>
        private bool getIterators( Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr1, Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr2, out Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator iter1, out Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator iter2 )
        {
            // Setting both out values first lets the catch tell whether the first enumerator was
            // already made.
            iter1 = null;
            iter2 = null;
            try
            {
                iter1 = btr1.GetEnumerator();
                iter2 = btr2.GetEnumerator();
                return true;
            }
            catch( Autodesk.AutoCAD.Runtime.Exception )
            {
                // If the second GetEnumerator threw, iter1 exists and is disposed here; if the
                // first threw, iter1 is still null.
                PropertyUtilities.disposeOfObject( iter1 );
                iter1 = null;
                return false;
            }
        }
    }
}
