/*
 * Holds one cross-section point of an applied subassembly: its 3D position, its offset and the
 * codes attached to it. Comparers below order points by offset and assemblies by station, both
 * ascending.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aecc.Trimble.Import
{

    public class AppliedPoint
    {
        #region Properties
        public AppliedPoint(double offset, Point3d pt)
        {
            m_Offset = offset;
            mPt = pt;
        }

        public Point3d Point
        {
            get {return mPt;}
            set { mPt = value;}
        }

        public double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }
        
        public List<string> Codes
        {
            get { return m_Codes; }
            set { m_Codes = value; }
        }


        private double m_Offset = 0.00d;
        private Point3d mPt;
        /// <summary>
        /// Starts as an empty list, so Codes is not null unless a caller assigns null.
        /// </summary>
        private List<string> m_Codes = new List<string>();

        #endregion
    }


    // This class is used in sorting a generic List<AppliedPoint> class
    public class AssemblyPointComparer : IComparer<AppliedPoint>
    {


        /// <summary>
        /// Sorts ascending by offset. For example, offsets -3.5 and 2.0 compare as -1, so the
        /// left-most point sorts first. Equal offsets return 0, which leaves their relative order
        /// to the sort.
        /// </summary>
        public int Compare(AppliedPoint p1, AppliedPoint p2)
        {
            if (p1.Offset < p2.Offset)
            {
                return -1;
            }
            else if (p1.Offset > p2.Offset)
            {
                return 1;
            }
            else
            {
                return 0;
            }
            
        }
    }

    // This class is used in sorting a generic List<AppliedAssembly> class
    public class AssemblyStationComparer : IComparer<AppliedAssembly>
    {
        /// <summary>
        /// Orders assemblies by ascending station; equal stations compare as 0.
        /// </summary>
        public int Compare(AppliedAssembly x, AppliedAssembly y)
        {
            if (x.Station < y.Station)
            {
                return -1;
            }
            else
                if (x.Station > y.Station)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
        }
    }


}
