/*
 * Models an imported corridor as feature lines and applied assemblies, and derives point sets from
 * them. The boundary methods build an outline by walking one side forward and then appending the
 * other side in reverse. The point methods collect positions whose link codes or subassembly names
 * match, limited to assemblies where start <= Station < end. Collections keep insertion order, so
 * results depend on the order in which feature lines and assemblies were added. Code and name
 * lists are built on demand from the same collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Autodesk.AutoCAD.Geometry;


namespace Autodesk.Aecc.Trimble.Import
{
    public class Corridor : AEntity
    {

        public Corridor(string name) : base(name)
        {
            m_StartStation = 0;
            m_EndStation = 0;
            m_ShowSubassemblies = true;
            m_ShowFeatureLines = true;
            m_Location = new Point3d(0, 0, 0);

        }

        public void AddFeatureLine(FeatureLine featureLine)
        {
            // Appends in call order, and that order decides which two matching lines
            // BoundaryFromFeatureLines uses.
            m_FeatureLineCollection.Add(featureLine);
        }

        public void AddAppliedAssembly(AppliedAssembly dbAppliedAssembly)
        {
            m_AppliedAssemblyCollection.Add(dbAppliedAssembly);
        }

        /// <summary>
        /// Keeps each name once, using case-sensitive string equality.
        /// </summary>
        public void AddSubassemblyName(string name)
        {
            if (!m_subAssemblyNames.Contains(name))
                m_subAssemblyNames.Add(name);
        }

        public void ReconcileSubassemblies()
        {
        }

        // For backward compatibility we will have to use StringCollection as method's parameter,
        // although a List would be perfect at this point.
        public Point3dCollection BoundaryFromFeatureLines(StringCollection requestCodes)
        {
            // The first feature line whose code is requested supplies its points in order, and the
            // second matching line is held to be appended in reverse. Any further matches are
            // ignored. For lines A,B,C then D,E,F the result is A,B,C,F,E,D. With one match the
            // result is that line alone, and with none it is empty.
            Point3dCollection returnCollection = new Point3dCollection();
            Point3dCollection upwardCollection = new Point3dCollection();
            // Becomes true once the first matching line has been copied.
            bool greenlight = false;
            foreach (FeatureLine tempFL in FeatureLineCollection)
            {
                if (requestCodes.Contains(tempFL.Code))
                {
                    if (!greenlight)
                    {

                        greenlight = true;
                        int fLIndex;
                        int fLEnd;
                        for (fLIndex = 0, fLEnd = tempFL.Points.Count; fLIndex < fLEnd; fLIndex++)
                        {

                            returnCollection.Add(tempFL.Points[fLIndex]);

                        }
                    }
                    else
                    {
                        upwardCollection = tempFL.Points;
                        break;
                    }
                }

            }
            int upIndex;
            int upEnd;
            // Walks backwards so the second line is traversed from its end, running the outline
            // back toward the first line's start.
            for (upIndex = (upwardCollection.Count)-1, upEnd = upwardCollection.Count; upIndex >= 0; upIndex--)
            {

                returnCollection.Add(upwardCollection[upIndex]);

            }

            return returnCollection;
        }

        public Point3dCollection PointsFromLinkCodes(StringCollection requestedLinkCodes, double startStation, double endStation)
        {
            // Stations are filtered as a half-open range, so an assembly exactly at endStation is
            // left out. For the range 0 to 100, stations 0 and 99.9 count but 100 does not.
            Point3dCollection returnCollection = new Point3dCollection();
            foreach (AppliedAssembly tempAssembly in AppliedAssemblyCollection)
            {
                if (tempAssembly.Station >= startStation && tempAssembly.Station < endStation)
                {
                    foreach (AppliedSubassembly tempSubAssembly in tempAssembly.Subassemblies)
                    {
                        foreach (AppliedPoint tempPoint in tempSubAssembly.AppliedPoints)
                        {
                            foreach(string linkCode in requestedLinkCodes)
                            {
                                // One matching code is enough; the break stops checking the
                                // remaining requested codes for this point.
                                if (tempPoint.Codes.Contains(linkCode))
                                {
                                    // A position already collected, from any assembly, is not
                                    // added again.
                                    if (!returnCollection.Contains(tempPoint.Point))
                                        returnCollection.Add(tempPoint.Point);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return returnCollection;
        }

        public Point3dCollection PointsFromSubassemblyNames(StringCollection requestedNames, StringCollection requestedLinkCodes,  double startStation,
            double endStation)
        {
            // Each in-range subassembly adds its own matches into this shared collection, so the
            // result spans all assemblies in collection order.
            Point3dCollection returnCollection = new Point3dCollection();
            foreach (AppliedAssembly tempAssembly in AppliedAssemblyCollection)
            {
                if (tempAssembly.Station >= startStation && tempAssembly.Station < endStation)
                {
                    foreach (AppliedSubassembly tempSubAssembly in tempAssembly.Subassemblies)
                    {
                        tempSubAssembly.PointsFromSubassemblyNames(requestedNames, requestedLinkCodes, returnCollection);
                    }
                }
            }
            return returnCollection;
        }
    
        public Point3dCollection BoundaryFromSubassemblyNames(StringCollection requestedNames, double startStation,
            double endStation)
        {
            Point3dCollection returnCollection = new Point3dCollection();
            Point3dCollection upwardCollection = new Point3dCollection();
            // The outer points of each assembly are split into two sides. The smallest offset goes
            // to the forward side, and the largest goes to a side that is later appended in
            // reverse.
            foreach (AppliedAssembly tempAssembly in AppliedAssemblyCollection)
            {
                if (tempAssembly.Station >= startStation && tempAssembly.Station < endStation)
                {
                    // Built fresh for each assembly, so the extremes are those of this station
                    // only.
                    List<AppliedPoint> pointCollection = new List<AppliedPoint>();
                    foreach (AppliedSubassembly tempSubAssembly in tempAssembly.Subassemblies)
                    {
                        // get all the points of the data per assembly
                        foreach (String tempName in requestedNames)
                        {
                            // A name listed twice adds the same points twice, which does not
                            // change the extremes.
                            if (tempName == tempSubAssembly.Name)
                            {
                                pointCollection.AddRange(tempSubAssembly.AppliedPoints);
                            }
                        }
                    }
                    // Assemblies with no matching subassembly contribute nothing to either side.
                    if (pointCollection.Count == 0)
                        continue;

                    // Now sort the points (cross-section stations), and use the outer points
                    // for the boundary points of that assembly.  Using the outer points guards against
                    // the possible case where only the inner or the outer subassembly but not both are
                    // within the boundary/corridor.
                    pointCollection.Sort(new AssemblyPointComparer());

                    // After the ascending sort, index 0 holds the smallest offset and the last
                    // index the largest. With offsets -6, -2, 3 and 7 these are the -6 and 7
                    // points. If only one point exists, both sides take it.
                    AppliedPoint topPoint = pointCollection[0];
                    AppliedPoint bottomPoint = pointCollection[pointCollection.Count-1];
                    // Duplicate positions are dropped on each side, so repeated positions do not
                    // repeat outline vertices.
                    if (!returnCollection.Contains(topPoint.Point))
                        returnCollection.Add(topPoint.Point);
                    if (!upwardCollection.Contains(bottomPoint.Point))
                        upwardCollection.Add(bottomPoint.Point);


                }
            }

            // Appending the far side in reverse gives, for stations 0, 10 and 20, the order L0,
            // L10, L20, R20, R10, R0.
            for (int count = upwardCollection.Count - 1; count >= 0; --count)
            {
                returnCollection.Add(upwardCollection[count]);
            }
            return returnCollection;
        }

        // Public Properties

        public IEnumerable LinkCodes
        {
            get
            {
                // Each assembly appends its subassemblies' codes into one shared list; whether
                // duplicates are removed depends on the subassemblies.
                List<string> codes = new List<string>();
                foreach (AppliedAssembly tempAssembly in AppliedAssemblyCollection)
                {
                    tempAssembly.PopulateLinkCodes(codes);
                }
                return codes;
            }
        }

        public IEnumerable FeatureLineCodes 
        { 
            get 
            {
                // Distinct codes in first-seen order.
                List<string> codes = new List<string>();
                foreach (FeatureLine featureLine in FeatureLineCollection)
                {
                    if (!codes.Contains(featureLine.Code))
                        codes.Add(featureLine.Code);
                }
                return codes;
            } 
        }

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public IEnumerable SubassemblyNames { get { return m_subAssemblyNames; } }

        public List<FeatureLine> FeatureLineCollection 
        {
            get { return m_FeatureLineCollection; }
            set { m_FeatureLineCollection = value; }
        }

        public List<AppliedAssembly> AppliedAssemblyCollection 
        {
            get { return m_AppliedAssemblyCollection; }
            set { m_AppliedAssemblyCollection = value; }
        }

        //StartStation
        public double StartStation
        {
            get { return m_StartStation; }
            set { m_StartStation = value;}
        }

        // EndStation
        public double EndStation
        {
            get { return m_EndStation; }
            set { m_EndStation = value; }
        }

        // ShowFeatureLines
        public bool ShowFeatureLines
        {
            get { return m_ShowFeatureLines; }
            set { m_ShowFeatureLines = value; }
        }

        // ShowSubassemblies
        public bool ShowSubassemblies
        {
            get { return m_ShowSubassemblies; }
            set { m_ShowSubassemblies = value; }
        }

        public Point3d Location
        {
            get { return m_Location;}
            set { m_Location = value; }
        }

        // Placeholder for points
        public List<Point3d> Points
        {
            get {
                // Uses only the first feature line coded "Crown" and swaps axes: each output point
                // takes the source X, then Z, then Y, so source (1, 2, 3) becomes (1, 3, 2). With
                // no such line the list is empty.
                List<Point3d> points = new List<Point3d>();

                // take the "Crown" link code and return points
                foreach (FeatureLine tempFL in FeatureLineCollection)
                {
                    if ("Crown" == tempFL.Code)
                    {
                        int pointIndex, pointEnd;
                        for (pointIndex = 0, pointEnd = tempFL.Points.Count; pointIndex < pointEnd; pointIndex++)
                        {
                            points.Add(new Point3d(tempFL.Points[pointIndex].X, tempFL.Points[pointIndex].Z, 
                                                    tempFL.Points[pointIndex].Y));
                        }
                        break; // stop looking
                    }
                    
                }
                return points;
            }
            set {}
        }
        #region Data Layer Properties
        /// <summary>
        /// String keys for data layer overrides, available to subclasses.
        /// </summary>
        protected static readonly string FeatureLineMaterialOverride = "FeatureLineMaterial";
        protected static readonly string SubassemblyMaterialOverride = "SubassemblyMaterial";
        protected static readonly string ShowFeatureLineOverride = "ShowFeatureLines";
        protected static readonly string ShowSubassemblyOverride = " ShowSubassembly";
        #endregion


        // Member Vars
        private double m_StartStation;
        private double m_EndStation;
        private Point3d m_Location;
        private bool m_ShowSubassemblies;
        private bool m_ShowFeatureLines;
        private List<FeatureLine> m_FeatureLineCollection = new List<FeatureLine>();
        private List<AppliedAssembly> m_AppliedAssemblyCollection = new List<AppliedAssembly>();
        private List<String> m_subAssemblyNames = new List<String>();

    }
}
