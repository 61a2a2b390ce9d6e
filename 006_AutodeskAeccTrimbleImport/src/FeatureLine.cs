/*
 * Pairs a code and a point collection with a name passed to the AEntity base; the code and the
 * points can both be replaced later through their properties.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aecc.Trimble.Import
{
	public class FeatureLine : AEntity
	{
		private Point3dCollection m_Points;
		private string m_Code;

		public FeatureLine(string name, string code, Point3dCollection points): base(name)
		{
			m_Code = code;
			m_Points = points;
		}

		public string Code
		{
			get { return m_Code; }
			set { m_Code = value; }
		}

		public Point3dCollection Points
		{
			get { return m_Points; }
			set { m_Points = value; }
		}
	}
}
