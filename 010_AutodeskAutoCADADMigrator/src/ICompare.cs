using System;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// A comparison of a base and a reference, set up by the comparer's constructor.
    /// </summary>
    public interface ICompare
    {
        ICompareResult Compare();
    }

    /// <summary>
    /// What a comparison found; DumpXmlNodes writes it as nodes of the given document.
    /// </summary>
    public interface ICompareResult
    {
        bool IsSame();

        XmlNode[] DumpXmlNodes(XmlDocument document);
    }
}
