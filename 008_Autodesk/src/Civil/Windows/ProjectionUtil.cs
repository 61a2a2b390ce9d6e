using System;
using Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.DatabaseServices;
using SectionView = Autodesk.Civil.Land.DatabaseServices.SectionView;

namespace Autodesk.Civil.Windows
{
    /// <summary>
    /// Queries on objects projected into profile and section views. A view draws the objects projected
    /// into it with graphics markers 1, 2, … in the order it holds them, and its own grid and axes with
    /// marker 0, so a pick on a view is a projection when its marker names one of them.
    /// </summary>
    public class ProjectionUtil
    {
        /// <summary>
        /// True when the picked part of a profile view is an object projected into it.
        /// </summary>
        public static bool IsProfileProjectionObject( ObjectId id, IntPtr marker )
        {
            return IsProjectionObject<ProfileView>( id, marker );
        }

        /// <summary>
        /// True when the picked part of a section view is an object projected into it.
        /// </summary>
        public static bool IsSectionProjectionObject( ObjectId id, IntPtr marker )
        {
            return IsProjectionObject<SectionView>( id, marker );
        }

        private static bool IsProjectionObject<T>( ObjectId id, IntPtr marker ) where T : Graph
        {
            bool bResult = false;

            if ( !id.IsNull )
            {
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                using ( Transaction tr = dbCurrDwg.TransactionManager.StartTransaction() )
                {
                    T view = tr.GetObject( id, OpenMode.ForRead ) as T;
                    long index = marker.ToInt64();
                    // An erased object is no longer drawn in the view.
                    if ( view != null && index >= 1 && index <= view.ProjectedObjectIds.Count
                         && !view.ProjectedObjectIds[(int)index - 1].IsErased )
                    {
                        bResult = true;
                    }
                    tr.Commit();
                }
            }

            return bResult;
        }
    }
}
