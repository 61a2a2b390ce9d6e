// Stands in for the survey host's data assemblies (Trimble.Vce.Data.*) as the drawing importer
// (part 006) calls them: the import log, the importer interface and attribute, progress, the
// raw-data container with its imported-file blocks, and breaklines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.Client;
using Trimble.Vce.Interfaces.Content.Database;
using Trimble.Vce.Interfaces.SnapIn;

namespace Trimble.Vce.Data
{
    public class LogMessage
    {
        /// <summary>Severities of a log message. Some severities go by more than one name.</summary>
        public enum ReportMessageType
        {
            INFO,
            WARNING,
            Warning = WARNING,
            ReportTypeWarning = WARNING,
            ERROR,
            Error = ERROR,
            CRITICAL
        }

        public ReportMessageType Type { get; private set; }
        public string Message { get; private set; }
        public uint SerialNumber { get; private set; }

        public LogMessage(ReportMessageType type, string message, uint serialNumber)
        {
            Type = type;
            Message = message;
            SerialNumber = serialNumber;
        }
    }

    /// <summary>What the host learns about one import: the files read and the messages logged.</summary>
    public class ImportInformation
    {
        private readonly List<string> m_Files = new List<string>();
        private readonly List<LogMessage> m_Messages = new List<LogMessage>();

        public IList<LogMessage> Messages
        {
            get { return m_Messages; }
        }

        public void AddFile(string fileName)
        {
            m_Files.Add(fileName);
        }

        public void AddMessage(LogMessage.ReportMessageType type, string message, uint serialNumber)
        {
            m_Messages.Add(new LogMessage(type, message, serialNumber));
        }
    }
}

namespace Trimble.Vce.Data.Interfaces
{
    using Trimble.Vce.Coordinates.CoordinateSystemDefinition;

    /// <summary>Marks a class that the host offers as an importer.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ImportAttribute : Attribute
    {
    }

    public class ProgressEventArgs : EventArgs
    {
        public int LoopIndex { get; set; }
        public int NumberOfLoops { get; set; }
        public string ProgressDescription { get; set; }
        public int ProgressPercentage { get; set; }
    }

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);

    public class FileProperties
    {
        public string FullName { get; set; }
    }

    /// <summary>The project's record of one imported file and the objects that came from it.</summary>
    public interface IImportedFile : IHasRelatedObjects
    {
        FileProperties FileProperties { get; }
    }

    /// <summary>An importer: the host shows its Settings, then calls Import and follows Progress.</summary>
    public interface IImporter
    {
        string Description { get; }
        uint Rank { get; }
        string ResultSummary { get; }
        object Settings { get; set; }
        event ProgressEventHandler Progress;
        IImportedFile Import(string fileName, IProject iProject, Trimble.Vce.Data.ImportInformation importInformation, ICoordinateSystemUI iImportDlgs, out bool needRecomputeProject);
    }
}

namespace Trimble.Vce.Data.RawData
{
    using Trimble.Vce.Coordinates;
    using Trimble.Vce.Data.Interfaces;

    /// <summary>The project's raw-data container: it holds one block per imported file.</summary>
    public class RawDataContainer : MemberContainer
    {
        public static RawDataContainer ProvideRawDataContainer(IProject project)
        {
            return (RawDataContainer)project.GetMemberContainer(MandatoryContainers.MCRawData);
        }

        public RawDataBlock AddRawDataBlock()
        {
            return (RawDataBlock)Add(typeof(RawDataBlock));
        }
    }

    /// <summary>The raw data of one imported file: its coordinates, and the serials of what it brought.</summary>
    public class RawDataBlock : MemberContainer, IImportedFile
    {
        private readonly FileProperties m_FileProperties = new FileProperties();
        private readonly List<uint> m_RelatedObjects = new List<uint>();

        public FileProperties FileProperties
        {
            get { return m_FileProperties; }
        }

        public List<uint> RelatedObjects
        {
            get { return m_RelatedObjects; }
        }

        public ISnapIn CreateRawDataCoordinate(string name, Guid typeGuid)
        {
            RDCoordinate coordinate = (RDCoordinate)Add(typeGuid);
            coordinate.Name = name;
            return coordinate;
        }

        /// <summary>Takes the block out of the container it sits in.</summary>
        public void ClearSite()
        {
            if (Site != null)
                Site.Remove(this);
        }
    }

    /// <summary>A raw coordinate observation with its feature codes and notes.</summary>
    [Guid("04A2AFD2-D3F3-5651-B7F5-DB440C65E5F2")]
    public class RDCoordinate : ProjectMember
    {
        private readonly List<string> m_FeatureCodingData = new List<string>();
        private readonly List<ArrayList> m_Notes = new List<ArrayList>();

        public string Name { get; set; }

        public Imported Coordinate { get; set; }

        public List<string> FeatureCodingData
        {
            get { return m_FeatureCodingData; }
        }

        public void AddNote(ArrayList note)
        {
            m_Notes.Add(note);
        }
    }
}

namespace Trimble.Vce.Data.Construction
{
    /// <summary>A named 3D line that a surface model must honour.</summary>
    public class Breakline : Trimble.Vce.ForeignCad.EntityBase
    {
        private readonly List<Point3D> m_Points = new List<Point3D>();

        public string Name { get; set; }
        public Color Color { get; set; }
        public uint Layer { get; set; }
        public DTMSharpness Sharpness { get; set; }

        public List<Point3D> Points
        {
            get { return m_Points; }
        }

        public void Append(Point3D point)
        {
            m_Points.Add(point);
        }
    }
}
