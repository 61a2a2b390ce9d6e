/*
 * Holds one named subassembly's placement (station, offset, elevation), its applied points and its
 * calculated links, and answers point and code queries over those points. The constructor sets
 * only Name, SourceId and a false IsShape. AppliedPoints must be assigned before
 * PointsFromSubassemblyNames, PopulateLinkCodes or Points is used, since each of them iterates it.
 * Results go into collections the caller supplies, so one collection can gather across many
 * instances.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Roadway.DatabaseServices;

namespace Autodesk.Aecc.Trimble.Import
{
	public class AppliedSubassembly
	{
		private int m_SourceId;
		private double m_Station;
		private double m_Offset;
		private double m_Elevation;
		private AppliedPointList m_AppliedPoints;
		private bool m_IsShape;
		private Subassembly m_Subassembly;
		private CalculatedLinkCollection m_CalculatedLinkCollection;

		/// <summary>
		/// The name argument is stored as Name, so requested names can match it.
		/// </summary>
		public AppliedSubassembly(string name, int sourceId)
		{
			Name = name;
			m_SourceId = sourceId;
			m_IsShape = false;
		}

		/// <summary>
		/// Gets the points from the matching names.
		/// </summary>
		/// <param name="requestedNames">The names.</param>
		/// <param name="requestedLinkCodes">The link codes.</param>
		/// <param name="points">The points.</param>
		public void PointsFromSubassemblyNames(StringCollection requestedNames, StringCollection requestedLinkCodes,
			Point3dCollection points)
		{
			// Each entry equal to Name triggers a full scan, so a name listed twice adds the same
			// points twice.
			foreach (string nameParam in requestedNames)
			{
				if (nameParam == this.Name)
				{
					foreach (AppliedPoint p in AppliedPoints)
					{
						// An empty code list means no filtering: every applied point is added.
						if (requestedLinkCodes.Count == 0)
						{
							points.Add(p.Point);
						}
						else
						{
							foreach (string code in requestedLinkCodes)
							{
								if (p.Codes.Contains(code))
								{
									points.Add(p.Point);
									// Stopping at the first matching code adds a point only once
									// even when it carries several requested codes; for example,
									// codes {A, B} and a point coded both A and B yields one
									// point.
									break;
								}
							}
						}
					}
				}
			}
		}

		public string Name { get; set; }

		public int SourceId
		{
			get { return this.m_SourceId; }
		}

		public bool IsShape
		{
			get { return this.m_IsShape; }
			set { this.m_IsShape = value; }
		}


		/// <summary>
		/// Populates the link codes.
		/// </summary>
		/// <param name="codes">The codes.</param>
		public void PopulateLinkCodes(List<string> codes)
		{
			// Codes already in the list are skipped, whether the caller put them there or an
			// earlier point did, so first-seen order is kept without duplicates.
			foreach (AppliedPoint p in m_AppliedPoints)
			{
				foreach (string code in p.Codes)
				{
					if (!codes.Contains(code))
					{
						codes.Add(code);
					}
				}
			}
		}

		public Subassembly Subassembly
		{
			get { return m_Subassembly; }
			set { m_Subassembly = value; }
		}

		public double Station
		{
			get { return m_Station; }
			set { m_Station = value; }
		}

		public double Offset
		{
			get { return m_Offset; }
			set { m_Offset = value; }
		}

		public double Elevation
		{
			get { return m_Elevation; }
			set { m_Elevation = value; }
		}

		public AppliedPointList AppliedPoints
		{
			get { return m_AppliedPoints; }
			set { m_AppliedPoints = value; }
		}


		public Point3dCollection Points
		{
			get
			{
				// A fresh collection is built on every read.
				Point3dCollection points = new Point3dCollection();
				foreach (AppliedPoint p in m_AppliedPoints)
				{
					points.Add(p.Point);
				}
				return points;
			}
		}

		public CalculatedLinkCollection CalculatedLinks
		{
			get { return m_CalculatedLinkCollection; }
			set { m_CalculatedLinkCollection = value; }
		}
	}
}
