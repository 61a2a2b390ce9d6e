using System;
using Acad = Autodesk.AutoCAD;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AnnoPerScaleRep
{
    ///<summary>
    /// Class to hold the point type.
    ///</summary>
    public class Point3d : XYZTriplet
    {
        /// <summary>
        /// Protected member variable to hold raw Point3d data.
        /// </summary>
        protected Acad.Geometry.Point3d m_point;

        /// <summary>
        /// Default constructor. Does not set any type information.
        /// </summary>
        public Point3d() : base() {}

        /// <summary>
        /// Constructor to create a Point3d with a raw value.
        /// </summary>
        /// <param name="point">The raw Point3d.</param>
        public Point3d(object point) : base(point)
        {
            RawValue = point;
        }

        /// <summary>
        /// The raw value for this point; a value of any other type marks the point unsupported.
        /// </summary>
        public override object RawValue
        {
            set
            {
                if(value is Acad.Geometry.Point3d)
                {
                    m_point = (Acad.Geometry.Point3d)value;
                    m_unsupportedScaleRep = false;
                }
                else
                {
                    m_unsupportedScaleRep = true;
                }
            }
        }

        public override object X
        {
            get
            {
                if(false == m_unsupportedScaleRep)
                {
                    return m_point.X;
                }
                return base.X;
            }
        }

        public override object Y
        {
            get
            {
                if(false == m_unsupportedScaleRep)
                {
                    return m_point.Y;
                }
                return base.Y;
            }
        }

        public override object Z
        {
            get
            {
                if(false == m_unsupportedScaleRep)
                {
                    return m_point.Z;
                }
                return base.Z;
            }
        }
    }

    ///<summary>
    /// Collection of points whose values depend on the current annotation scale.
    ///</summary>
    public class Point3dCollection : System.Collections.Generic.List<Point3d>
    {
        public Point3dCollection() {}
    }
}

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class AnnoPerScaleRepScale3dDescriptor : _GAnnoPerScaleRepTypedDescriptor<Acad.Geometry.Scale3d, AnnoPerScaleRep.Scale3d>
    {
        public AnnoPerScaleRepScale3dDescriptor(Type type, string methodName) : base(type, methodName) { }
    }
}
