// Stands in for the survey host program: it loads an importer assembly, finds the importer by its
// import attribute, sets its settings as the property grid would, imports a file into a new
// in-memory project, and prints what the project then holds and the import log.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Trimble.Properties;
using Trimble.Vce.Alignment;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Data;
using Trimble.Vce.Data.Construction;
using Trimble.Vce.Data.Interfaces;
using Trimble.Vce.Data.RawData;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.Client;
using Trimble.Vce.Interfaces.ForeignCad;
using Trimble.Vce.Interfaces.Units;
using Trimble.Vce.SurveyCAD;

namespace SurveyHost
{
    public static class Program
    {
        private static int Main(string[] args)
        {
            return Run(args, Console.Out);
        }

        /// <summary>
        /// SurveyHost.exe IMPORTER.dll FILE [UNIT] [SETTING=VALUE ...]: UNIT sets the settings'
        /// unit property; each SETTING=VALUE sets a property by name. Returns 0 when the importer
        /// returned an imported file, 1 when the import failed, 2 on bad arguments.
        /// </summary>
        public static int Run(string[] args, TextWriter output)
        {
            if (args.Length < 2)
            {
                output.WriteLine("usage: SurveyHost.exe IMPORTER.dll FILE [UNIT] [SETTING=VALUE ...]");
                return 2;
            }

            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            Type importerType = assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(IImporter).IsAssignableFrom(t) && t.IsDefined(typeof(ImportAttribute), false))
                .FirstOrDefault();
            if (importerType == null)
            {
                output.WriteLine("No importer in " + args[0]);
                return 2;
            }
            IImporter importer = (IImporter)Activator.CreateInstance(importerType);
            output.WriteLine("Importer: " + importerType.FullName + " (" + importer.Description + ")");

            object settings = importer.Settings;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(settings);
            foreach (string arg in args.Skip(2))
            {
                int eq = arg.IndexOf('=');
                PropertyDescriptor property = eq < 0
                    ? properties.Cast<PropertyDescriptor>().FirstOrDefault(p => p.PropertyType == typeof(LinearType))
                    : properties.Find(arg.Substring(0, eq), true);
                string text = eq < 0 ? arg : arg.Substring(eq + 1);
                if (property == null)
                {
                    output.WriteLine("No setting for " + arg);
                    return 2;
                }
                try
                {
                    property.SetValue(settings, property.Converter.ConvertFromInvariantString(text));
                }
                catch (Exception e)
                {
                    output.WriteLine("Bad value for " + property.Name + ": " + e.Message);
                    return 2;
                }
            }
            importer.Settings = settings;
            output.WriteLine("Settings:");
            foreach (PropertyDescriptor property in properties.Cast<PropertyDescriptor>().OrderBy(rank))
                output.WriteLine("  " + property.Name + " = " + property.Converter.ConvertToInvariantString(property.GetValue(settings)));

            string fileName = Path.GetFullPath(args[1]);
            SearchFolders(fileName);
            Project project = new Project();
            ImportInformation information = new ImportInformation();
            ProgressEventArgs lastProgress = null;
            importer.Progress += (sender, e) => lastProgress = e;

            IImportedFile imported = null;
            bool needRecompute;
            try
            {
                imported = importer.Import(fileName, project, information, null, out needRecompute);
            }
            catch (Exception e)
            {
                output.WriteLine("Import failed: " + e.GetType().FullName + ": " + e.Message);
            }
            if (lastProgress != null)
                output.WriteLine("Progress: " + lastProgress.ProgressPercentage + "% " + lastProgress.ProgressDescription);
            if (imported == null)
                output.WriteLine("Import failed: no imported file");
            else
                output.WriteLine("Imported file: " + imported.FileProperties.FullName + " (" + imported.RelatedObjects.Count + " related objects)");

            Print(project, output);
            output.WriteLine("Log:");
            foreach (LogMessage message in information.Messages)
                output.WriteLine("  " + severity(message.Type) + ": " + message.Message + (message.SerialNumber != 0 ? " (#" + message.SerialNumber + ")" : ""));
            return imported == null ? 1 : 0;
        }

        private static string severity(LogMessage.ReportMessageType type)
        {
            switch (type)
            {
                case LogMessage.ReportMessageType.INFO: return "Info";
                case LogMessage.ReportMessageType.WARNING: return "Warning";
                case LogMessage.ReportMessageType.ERROR: return "Error";
                default: return "Critical";
            }
        }

        private static int rank(PropertyDescriptor property)
        {
            PropertyRankAttribute attribute = (PropertyRankAttribute)property.Attributes[typeof(PropertyRankAttribute)];
            return attribute == null ? int.MaxValue : attribute.Rank;
        }

        /// <summary>Support files are looked for beside the imported file, then beside the host.</summary>
        private static void SearchFolders(string fileName)
        {
            Trimble.DiskIO.SearchPath.Folders.Clear();
            Trimble.DiskIO.SearchPath.Folders.Add(Path.GetDirectoryName(fileName));
            Trimble.DiskIO.SearchPath.Folders.Add(Path.GetDirectoryName(typeof(Program).Assembly.Location));
        }

        /// <summary>Prints the project: its tables, then every entity with its type, layer and geometry.</summary>
        public static void Print(Project project, TextWriter output)
        {
            output.WriteLine("Layers:");
            foreach (Layer layer in project.GetMemberContainer(MandatoryContainers.MCLayer))
                output.WriteLine("  #" + layer.SerialNumber + " " + layer.Name + " color=" + format(layer.DefaultColor) + " linestyle=" + layer.LineStyle);
            output.WriteLine("Line styles:");
            foreach (ProjectLineStyle style in project.GetMemberContainer(MandatoryContainers.MCLineStyle))
            {
                output.WriteLine("  #" + style.SerialNumber + " " + style.LSName
                    + string.Concat(style.Patterns.Select(p => " pattern=" + format(p.LSDesignPatternLength) + " end=" + format(p.LSDesignEndLength)))
                    + string.Concat(style.Segments.Select(s => " dash=" + format(s.Start.X) + ".." + format(s.End.X)))
                    + string.Concat(style.Symbols.Select(s => " symbol=" + s.Symbol + "@" + format(s.Position.X)))
                    + string.Concat(style.Texts.Select(t => " text=\"" + t.Text + "\"@" + format(t.Position.X) + "," + format(t.Position.Y) + " font=" + t.Font)));
            }
            output.WriteLine("Text styles:");
            foreach (Trimble.Vce.Core.Components.TextStyle style in project.GetMemberContainer(MandatoryContainers.MCTextStyle))
                output.WriteLine("  #" + style.SerialNumber + " " + style.StyleName);
            output.WriteLine("Blocks:");
            foreach (BlockView block in project.GetMemberContainer(MandatoryContainers.Blocks))
            {
                output.WriteLine("  #" + block.SerialNumber + " " + block.Name + " origin=" + format(block.Origin));
                foreach (ProjectMember member in block.Members)
                    output.WriteLine("    " + describe(project, member));
            }
            output.WriteLine("Entities:");
            foreach (MandatoryContainers kind in new[] { MandatoryContainers.MCRawData, MandatoryContainers.Project, MandatoryContainers.Alignments })
            {
                foreach (ProjectMember member in project.GetMemberContainer(kind))
                {
                    if (member is RawDataBlock)
                        continue;
                    output.WriteLine("  " + describe(project, member));
                    MemberContainer view = member as ProfileView;
                    if (view != null)
                    {
                        foreach (ProjectMember inner in view.Members)
                            output.WriteLine("    " + describe(project, inner));
                    }
                }
            }
        }

        private static string describe(Project project, ProjectMember member)
        {
            string head = "#" + member.SerialNumber + " ";
            IForeignCadEntity entity = member as IForeignCadEntity;
            if (entity != null && entity.ImportData != null)
            {
                object data = entity.ImportData;
                FieldInfo[] fields = data.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
                FieldInfo layerField = fields.First(f => f.Name == "m_Layer");
                string text = head + data.GetType().Name.Replace("Data", "") + " layer=" + layerName(project, (uint)layerField.GetValue(data));
                foreach (FieldInfo field in fields.Where(f => f != layerField).OrderBy(f => f.MetadataToken))
                    text += " " + field.Name.Substring(2) + "=" + format(field.GetValue(data));
                return text;
            }
            Breakline breakline = member as Breakline;
            if (breakline != null)
                return head + "Breakline " + breakline.Name + " layer=" + layerName(project, breakline.Layer) + " color=" + format(breakline.Color) + " points=" + format(breakline.Points);
            Trimble.Vce.Coordinates.Point point = member as Trimble.Vce.Coordinates.Point;
            if (point != null)
                return head + "Point " + point.Name + " layer=" + layerName(project, point.Layer) + " positions=" + format(point.Positions);
            HorizontalAlignment horizontal = member as HorizontalAlignment;
            if (horizontal != null)
                return head + "HorizontalAlignment " + horizontal.Name + " layer=" + layerName(project, horizontal.Layer) + " start=" + format(horizontal.ReferenceLocation)
                    + " length=" + format(horizontal.Length)
                    + string.Concat(horizontal.Elements.Select(e => " " + e.Kind + (e.Radius != 0 ? "(R=" + format(e.Radius) + " " + e.Turn + ")" : "") + "->" + format(e.End)));
            VerticalAlignment vertical = member as VerticalAlignment;
            if (vertical != null)
                return head + "VerticalAlignment " + vertical.Name + " layer=" + layerName(project, vertical.Layer) + " color=" + format(vertical.Color)
                    + " start=" + format(vertical.BeginningStation) + "/" + format(vertical.BeginningElevation)
                    + string.Concat(vertical.Intersections.Select(i => " VPI=" + format(i.Station) + "/" + format(i.Elevation)
                        + (i.CurveLength1 + i.CurveLength2 != 0 ? "(" + format(i.CurveLength1) + "+" + format(i.CurveLength2) + ")" : "")));
            return head + member.GetType().Name;
        }

        private static string layerName(Project project, uint serialNumber)
        {
            Layer layer = project.Find(serialNumber) as Layer;
            return layer != null ? layer.Name : "#" + serialNumber;
        }

        private static string format(object value)
        {
            if (value == null)
                return "-";
            if (value is double || value is float)
                return Convert.ToDouble(value).ToString("0.####", CultureInfo.InvariantCulture);
            if (value is Point3D)
            {
                Point3D p = (Point3D)value;
                return "(" + format(p.X) + "," + format(p.Y) + (double.IsNaN(p.Z) ? "" : "," + format(p.Z)) + ")";
            }
            if (value is Vector3D)
            {
                Vector3D v = (Vector3D)value;
                return "(" + format(v.X) + "," + format(v.Y) + "," + format(v.Z) + ")";
            }
            if (value is Limits3D)
                return format(((Limits3D)value).Min) + ".." + format(((Limits3D)value).Max);
            if (value is Color)
            {
                Color c = (Color)value;
                return c.A == 255 ? c.R + "," + c.G + "," + c.B : c.A + ":" + c.R + "," + c.G + "," + c.B;
            }
            if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is IEnumerable)
                return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(format)) + "]";
            return "{" + string.Join(" ", value.GetType().GetProperties().Select(p => p.Name + "=" + format(p.GetValue(value, null)))) + "}";
        }
    }
}
