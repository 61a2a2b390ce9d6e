// Stands in for the survey host's project model (Trimble.Vce.Core.Components): an in-memory
// project that holds what an importer creates, its containers, layers, text styles and blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.Client;
using Trimble.Vce.Interfaces.SnapIn;

namespace Trimble.Vce.Core.Components
{
    /// <summary>Base of everything a project holds: its serial, its project and the container it sits in.</summary>
    public abstract class ProjectMember : ISnapIn
    {
        public uint SerialNumber { get; internal set; }

        public Project OwnerProject { get; internal set; }

        public MemberContainer Site { get; internal set; }

        /// <summary>Runs once the member has its serial and its place in a container.</summary>
        protected internal virtual void OnAdded()
        {
        }
    }

    /// <summary>A project member that holds other members.</summary>
    public class MemberContainer : ProjectMember, IMemberManagement
    {
        private readonly List<ProjectMember> m_Members = new List<ProjectMember>();

        public ISnapIn Add(Guid typeGuid)
        {
            Type type = typeof(MemberContainer).Assembly.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(GuidAttribute), false) && t.GUID == typeGuid);
            if (type == null)
                throw new ArgumentException("No project member type has the GUID " + typeGuid, "typeGuid");
            return Add(type);
        }

        public ISnapIn Add(Type type)
        {
            if (!typeof(ProjectMember).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException(type + " is not a project member type", "type");
            return Attach((ProjectMember)Activator.CreateInstance(type, true), 0);
        }

        public ISnapIn this[uint serialNumber]
        {
            get { return m_Members.FirstOrDefault(m => m.SerialNumber == serialNumber); }
        }

        public IEnumerable<ProjectMember> Members
        {
            get { return m_Members; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Members.GetEnumerator();
        }

        /// <summary>Places a member here with the given serial, or the project's next serial for 0.</summary>
        internal ProjectMember Attach(ProjectMember member, uint serialNumber)
        {
            member.OwnerProject = OwnerProject;
            member.SerialNumber = serialNumber != 0 ? serialNumber : OwnerProject.NextSerialNumber();
            member.Site = this;
            m_Members.Add(member);
            member.OnAdded();
            return member;
        }

        internal void Remove(ProjectMember member)
        {
            m_Members.Remove(member);
            member.Site = null;
        }
    }

    /// <summary>
    /// The in-memory project. A new project holds the host's standard members at their fixed
    /// serials: line style 7 "Continuous", layer 8 "0", symbol 15 and text style 24 "Standard".
    /// Serials of new members count up from 100.
    /// </summary>
    public class Project : IProject
    {
        private readonly Dictionary<MandatoryContainers, MemberContainer> m_Containers = new Dictionary<MandatoryContainers, MemberContainer>();
        private uint m_NextSerial = 100;

        public Project()
        {
            makeContainer(MandatoryContainers.Project, new MemberContainer());
            makeContainer(MandatoryContainers.MCRawData, new Trimble.Vce.Data.RawData.RawDataContainer());
            makeContainer(MandatoryContainers.MCLayer, new LayerCollection());
            makeContainer(MandatoryContainers.MCLineStyle, new Trimble.Vce.SurveyCAD.LineStyleCollection());
            makeContainer(MandatoryContainers.MCTextStyle, new TextStyleCollection());
            makeContainer(MandatoryContainers.MCSymbol, new MemberContainer());
            makeContainer(MandatoryContainers.Blocks, new BlockCollection());
            makeContainer(MandatoryContainers.Alignments, new MemberContainer());

            Trimble.Vce.SurveyCAD.ProjectLineStyle continuous = new Trimble.Vce.SurveyCAD.ProjectLineStyle();
            continuous.LSName = "Continuous";
            m_Containers[MandatoryContainers.MCLineStyle].Attach(continuous, 7);
            Layer layer0 = new Layer();
            layer0.Name = "0";
            layer0.DefaultColor = Color.White;
            layer0.LineStyle = 7;
            m_Containers[MandatoryContainers.MCLayer].Attach(layer0, 8);
            m_Containers[MandatoryContainers.MCSymbol].Attach(new Trimble.Vce.SurveyCAD.ProjectSymbol(), 15);
            TextStyle standard = new TextStyle();
            standard.StyleName = "Standard";
            m_Containers[MandatoryContainers.MCTextStyle].Attach(standard, 24);
        }

        public IMemberManagement GetMemberContainer(MandatoryContainers container)
        {
            return m_Containers[container];
        }

        internal uint NextSerialNumber()
        {
            return m_NextSerial++;
        }

        /// <summary>Finds a member by serial anywhere in the project, inside blocks and views too.</summary>
        public ProjectMember Find(uint serialNumber)
        {
            foreach (MemberContainer c in m_Containers.Values)
            {
                ProjectMember m = find(c, serialNumber);
                if (m != null)
                    return m;
            }
            return null;
        }

        private static ProjectMember find(MemberContainer container, uint serialNumber)
        {
            foreach (ProjectMember m in container.Members)
            {
                if (m.SerialNumber == serialNumber)
                    return m;
                MemberContainer inner = m as MemberContainer;
                if (inner != null)
                {
                    ProjectMember found = find(inner, serialNumber);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private void makeContainer(MandatoryContainers kind, MemberContainer container)
        {
            container.OwnerProject = this;
            m_Containers[kind] = container;
        }
    }

    [Guid("60555CA3-BB9E-58B9-AEB8-A446C721E84D")]
    public class Layer : ProjectMember
    {
        public string Name { get; set; }
        public Color DefaultColor { get; set; }
        public uint LineStyle { get; set; }
        public bool Locked { get; set; }
        public bool Frozen { get; set; }
    }

    public class LayerCollection : MemberContainer
    {
        /// <summary>The layer of that name, case aside, or null.</summary>
        public Layer GetLayer(string name)
        {
            return Members.OfType<Layer>().FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class TextStyle : ProjectMember
    {
        public string StyleName { get; set; }
    }

    public class TextStyleCollection : MemberContainer
    {
    }

    /// <summary>A block definition: a named container of entities with an insertion origin.</summary>
    [Guid("913F7918-5978-5FF4-9670-A91DB57540F7")]
    public class BlockView : MemberContainer
    {
        public string Name { get; set; }
        public Point3D Origin { get; set; }
    }

    public class BlockCollection : MemberContainer
    {
        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public BlockView this[string name]
        {
            get { return Members.OfType<BlockView>().FirstOrDefault(b => b.Name == name); }
        }
    }
}
