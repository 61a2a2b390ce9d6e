/*
 * Receives CAD drawing content during a DWG import and stores it in a project as raw-data
 * coordinates, entities and line, text, layer and block styles. TrimbleImportTarget is the target
 * that translators call. It creates one raw data block per imported file and builds name-to-serial
 * tables for linetypes, text styles, dimension styles and blocks in its constructor. The Create
 * and Add methods fill those tables, and the Get methods resolve names through them. The
 * translator classes turn xlines, hatches, block references and exploded civil objects into entity
 * data. They pass that data to CreateEntity, recurse into nested pieces through the importer's
 * registered translators, and return the new serial numbers.
 */
using System;
using System.Collections;
using System.Drawing;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Trimble.Vce.Data.Interfaces;
using Trimble.Vce.Data.RawData;
using Trimble.Vce.Interfaces.Client;
using Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.Coordinates;
using Trimble.Vce.Geometry;
using static Trimble.Vce.Data.LogMessage;
using Trimble.Vce.Core.Components;
using Trimble.Vce.SurveyCAD;
using static Trimble.Vce.ForeignCad.EntityBase;

namespace Autodesk.Aecc.Trimble.Import
{
  /// <summary>
  /// Import target that owns one raw data block and the lookup tables that map CAD names to project
  /// serial numbers for the whole import.
  /// </summary>
  public class TrimbleImportTarget : IImportTarget
  {
    /// <summary>
    /// Creates the raw data block named after the file, then builds the layer, linetype, text style
    /// and dimension style tables from the project's current contents.
    /// </summary>
    public TrimbleImportTarget(IProject project, String filename)
    {
      // Must be assigned first, because the Project property used on the next line and every init
      // method read m_Project.
      m_Project = project;
      m_DataBlock = RawDataContainer.ProvideRawDataContainer(Project).AddRawDataBlock();
      m_DataBlock.FileProperties.FullName = filename;

      m_BlockTable = new Hashtable();
      m_Container = null;

      this.initLayerTable();
      this.initLinetypeTable();
      this.initTextStyleTable();
      this.initDimensionStyleTable();
    }

    public string FileName
    {
      get
      {
        // Reads through ImportedFile, so this only works while m_DataBlock exists, which is until
        // Undo is called.
        return ImportedFile.FileProperties.FullName;
      }
    }


    //
    // IEntity interface
    public IProject Project
    {
      get
      {
        return m_Project;
      }
    }

    //
    // IImportTarget interface
    public ISnapIn CreateEntity(ImportTransactionData data)
    {

      // Without a Container set, the entity goes to the project's raw data container and is linked
      // to the imported file; with one set, it goes there and is not linked.
      IMemberManagement cont;
      bool usesRawDataContainer = false;

      if (m_Container == null)
      {
        cont = Project.GetMemberContainer(MandatoryContainers.MCRawData);
        usesRawDataContainer = true;
      }
      else
      {
        cont = m_Container;
      }
      ISnapIn snapIn = data.CreateEntity(cont);

      if (usesRawDataContainer)
      {
        // Recording the serial on the imported file keeps entities in the raw data container tied
        // to the file block.
        ImportedFile.RelatedObjects.Add(snapIn.SerialNumber);
      }

      return snapIn;
    }

    /// <summary>
    /// Stores a named point as a raw data coordinate carrying the name as a feature code and a
    /// note; NaN components mark missing values.
    /// </summary>
    public void AddPoint(Point3D pt, String name)
    {
      // Create a bit mask to identify what is missing in the 
      // input coordinate 0 = missing for X,Y or Z.
      int mask = 0; 
      // X adds 1, Y adds 2 and Z adds 4, so mask 7 means a full 3D point, 3 means X and Y only and
      // 4 means Z only.
      mask += Double.IsNaN(pt.X) ? 0 : 1;
      mask += Double.IsNaN(pt.Y) ? 0 : 2;
      mask += Double.IsNaN(pt.Z) ? 0 : 4;

      // If a value is missing, a void HeightableVertexEntity can not be
      // created while a simple coordinate is easily tolerant against
      // missing values. That's also a reason why the import of constructed
      // polylines have to check first if some vertices are missing.

      Imported importCoord;
      switch (mask)
      {
        case 7:
          // Y is passed before X in every Imported constructor used here.
          importCoord = new Imported(CoordSystem.cMapgrid3, pt.Y, pt.X, CoordQuality.cFixCode, pt.Z, CoordQuality.cFixCode, CoordComponentType.cWGS84Height, EnabledStatus.cCoordNormal); //Create C3_OCX coord first (3D,ellipsoidal)
          break;
        case 3:
          importCoord = new Imported(CoordSystem.cMapgrid3, pt.Y, pt.X, CoordQuality.cFixCode, EnabledStatus.cCoordNormal); //Create C3_OCX coord first (2D)
          break;
        case 4:
          importCoord = new Imported(CoordSystem.cMapgrid3, pt.Z, CoordQuality.cFixCode, CoordComponentType.cWGS84Height, EnabledStatus.cCoordNormal); //Create C3_OCX coord first (1D,ellipsoidal)
          break;
        // Masks 5, 6, 0, and through the default branch 1 and 2, return without creating a
        // coordinate. For example, a point with X and Z but NaN Y gives mask 5 and is dropped.
        case 5:
        case 6:
        case 0:
          return;
        default:
          return;
      }

      RDCoordinate rdCoord = (RDCoordinate)m_DataBlock.CreateRawDataCoordinate(name, typeof(RDCoordinate).GUID);
      rdCoord.Coordinate = importCoord;
      rdCoord.FeatureCodingData.Add(name);

      ArrayList notes = new ArrayList();
      notes.Add(name);
      rdCoord.AddNote(notes);

    }

    /// <summary>
    /// The prefix is prepended here as in CreateLayer; with the default empty prefix the name is
    /// used unchanged.
    /// </summary>
    public uint GetLayerIndex(string name)
    {
      return m_LayerManager.GetLayerIndex(m_LayerPrefix + name);
    }

    /// <summary>
    /// Keys are lowercased, so lookups ignore case. The name must be in the table, because unboxing
    /// a missing entry as uint fails.
    /// </summary>
    public uint GetLinetypeIndex(string name)
    {
      return (uint)m_LineStyleTable[name.ToLower()];
    }

    /// <summary>
    /// Set LayerPrefix before creating layers, so that later GetLayerIndex calls build the same
    /// prefixed name.
    /// </summary>
    public void CreateLayer(string name, int colorIndex)
    {
      string newName = name;
      if ( m_LayerPrefix.Length > 0 )
      {
        newName = m_LayerPrefix + name;
      }
      m_LayerManager.AddLayerInfo(newName, colorIndex);
    }

    /// <summary>
    /// Converts an AutoCAD linetype into a project line style, in millimetres, and maps its
    /// lowercased name to the new style's serial number.
    /// </summary>
    public void CreateLinetype(object ltObj)
    {
      Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord ltr = 
        ltObj as Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord;

      try
      {
        // Lowercased so the existence check matches the keys written by initLinetypeTable.
        string ltname = ltr.Name.ToLower();

        // Check for special linetypes
        if (string.Compare(ltname, "bylayer", true) == 0 ||
            string.Compare(ltname, "byblock", true) == 0 ||
            string.Compare(ltname, "continuous", true) == 0 )
        {
          // These names were already mapped to fixed serials in initLinetypeTable, so no style is
          // created for them.
          return;
        }

        // Check existance
        if (m_LineStyleTable.ContainsKey(ltname))
        {
          return;
        }

        //create new C3D linestyle
        ProjectLineStyle cpLine = (ProjectLineStyle)m_Project.GetMemberContainer(MandatoryContainers.MCLineStyle).Add(typeof(ProjectLineStyle).GUID);
        cpLine.FitPattern = new LSFitPartToPath();
        cpLine.LSName = ltr.Name;

        // Create a symbol pattern containing the TBC line
        LSPattern cpPattern = new LSPattern((float)UnitsTools.Inch2Millimeter(ltr.PatternLength), SymUnitBase.cSymUnitBaseInch);
        // The end length starts as the full pattern length; a positive first dash or the fallback
        // after the loop can replace it.
        cpPattern.LSDesignEndLength = cpPattern.LSDesignPatternLength;
        cpLine.AddPattern(cpPattern);

        LSPoint cpStart, cpEnd;
        double acLen = ltr.PatternLength;
        // A zero or negative pattern length still gets one segment from the origin to the
        // converted length.
        if (acLen <= 0.0)
        {
          cpStart = new LSPoint(0.0f, 0.0f);
          cpEnd = new LSPoint((float)UnitsTools.Inch2Millimeter(ltr.PatternLength), 0.0f);
          cpLine.AddLSSegment(cpStart, cpEnd);
        }

        double dashLengthSum = 0.0;
        double dashLength = 0.0;
        

        // Each dash is placed at the running sum of absolute dash lengths. Positive dashes become
        // segments, zero dashes become dots, and negative dashes become gaps that may carry text.
        for ( int itr = 0; itr < ltr.NumDashes; ++itr )
        {
          dashLength = UnitsTools.Inch2Millimeter(ltr.DashLengthAt(itr));
          double[] yOffset = new double[2] ;
          Autodesk.AutoCAD.Geometry.Vector2d acOffset = ltr.ShapeOffsetAt(itr);
          
          yOffset[0] = UnitsTools.Inch2Millimeter(acOffset.X);
          yOffset[1] = UnitsTools.Inch2Millimeter(acOffset.Y);

          double rotAngle = ltr.ShapeRotationAt(itr);
          double symScale = UnitsTools.Inch2Millimeter(ltr.ShapeScaleAt(itr));

          // TextAt may throw for dashes without text; the empty catch leaves symText empty, so no
          // text is added for that dash.
          string symText="";
          try
          {
            symText = ltr.TextAt(itr);
          }
          catch
          {
          }

          SymOrient symOri = new SymOrientRelative(rotAngle);

          // Add the linestyle segments and symbols
          if (dashLength > 0.0)
          {
            if (itr == 0)
            {
              // Only a positive first dash sets the end length. For example, a first dash of 0.5
              // inch gives 12.7 mm.
              cpPattern.LSDesignEndLength = (float)dashLength;       // determine endlength depending on first segment length
            }
            LSPoint cpDashStart = new LSPoint((float)dashLengthSum, 0.0f);
            LSPoint cpDashEnd = new LSPoint((float)(dashLength + dashLengthSum), 0.0f);
            cpLine.AddLSSegment(cpDashStart, cpDashEnd);

          }
          else if (dashLength == 0.0)
          {
            LSPoint cpPoint = new LSPoint((float)dashLengthSum, 0.0f);
            // Dots use the project symbol at index 15, scaled by one hundredth of the converted
            // shape scale, plus a zero-length segment at the same place.
            ProjectSymbol symPoint = (ProjectSymbol)m_Project.GetMemberContainer(MandatoryContainers.MCSymbol)[15];
            cpLine.AddLSSymbol(cpPoint, symPoint.SerialNumber.ToString(), symPoint.EDACollection, symOri, symScale * 0.01);
            cpLine.AddLSSegment(cpPoint, cpPoint);
          }
          else
          {
            // Text sits at the end of the gap, shifted by the shape offset, with the Y offset
            // negated.
            LSPoint cpText = new LSPoint((float)(Math.Abs(dashLength) + dashLengthSum + yOffset[0]), -1.0f * (float)yOffset[1]);
            if (symText.Length > 0)
            {
              cpLine.AddLSText(cpText, symScale, 0, 0, 0,  // align at left bottom
                               global::Trimble.Vce.ForeignCad.TextEntity.MapToTrueTypeFont( ltr.Name ),     //font name
                               Color.Empty, symText, symOri, false);
            }
          }
          // Example: dashes of 0.5, -0.25 and 0 inch become 12.7 and -6.35 and 0 mm. They give a
          // segment from 0 to 12.7, a gap ending at 19.05 and a dot at 19.05.
          dashLengthSum += Math.Abs(dashLength);           // add length of segment(in CAD)
        }

        // These fallbacks only apply while the end length is still zero, and they use the last
        // dash converted. For example, a 1 inch pattern whose last dash is -6.35 mm gets 25.4 -
        // 6.35 = 19.05 mm.
        if (cpPattern.LSDesignEndLength == 0.0 && dashLength >= 0.0)
        {
          cpPattern.LSDesignEndLength = (float)UnitsTools.Inch2Millimeter(ltr.PatternLength);  // set DEL to lastsegment length
        }
        if (cpPattern.LSDesignEndLength == 0.0 && dashLength < 0.0)      // if last segment is a space
        {
          cpPattern.LSDesignEndLength = (float)(UnitsTools.Inch2Millimeter(ltr.PatternLength) + dashLength);  // add gap to DEL
        }
        

        m_LineStyleTable.Add(ltr.Name.ToLower(), cpLine.SerialNumber);
      }
      catch (System.IO.IOException)
      {
        // On an IO failure the name is mapped to serial 7, the style that initLinetypeTable
        // registers as the default and, where needed, as continuous.
        m_LineStyleTable[ltr.Name.ToLower()] = 7u;
      }
    }

    public void CreateDimensionStyle(object dsObj)
    {
      Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord dstr = dsObj as Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord;
      // Hashtable.Add throws on a name already stored.
      m_DimensionStyleTable.Add(dstr.Name, dstr);
    }


    /// <summary>
    /// Falls back to the project style named standard, compared without regard to case, and returns
    /// 0 if none exists.
    /// </summary>
    public uint GetTextStyleIndex(string stylename)
    {
      // Names are kept lowercased, as initTextStyleTable stores them.
      if (m_TextStyleTable.ContainsKey(stylename.ToLower()))
      {
        return (uint)m_TextStyleTable[stylename.ToLower()];
      }

      TextStyleCollection textstyleCol = (TextStyleCollection)m_Project.GetMemberContainer(MandatoryContainers.MCTextStyle);
      foreach (TextStyle ts in textstyleCol)
      {
        if (String.Compare(ts.StyleName, "standard", true) == 0)
        {
          return ts.SerialNumber;
        }
      }
      return 0;
    }

    public void CreateTextStyle(string name)
    {
      // A duplicate name creates no style. A warning is reported only when Importer is a
      // C3DImporter, with the name inserted into the resource message.
      if (m_TextStyleTable.Contains(name.ToLower()))
      {
        string strMsg = AeccTBCImportRes.AECC_TBCI_TEXTSTYLE_EXISTS;
        string msg = string.Format(strMsg, name);
        C3DImporter importer = Importer as C3DImporter;
        if (importer != null)
        {
          importer.ReportMessage(ReportMessageType.ReportTypeWarning, msg, 0);
        }
        return;
      }

      TextStyle ts = (TextStyle)m_Project.GetMemberContainer(MandatoryContainers.MCTextStyle).Add(typeof(TextStyle));
      ts.StyleName = name;
      // Stored under the lowercased name so GetTextStyleIndex finds it regardless of case.
      m_TextStyleTable.Add(name.ToLower(), ts.SerialNumber);
    }

    /// <summary>
    /// Links the view to the file's raw data block and maps the block name to it. Names are
    /// case-sensitive here, and Hashtable.Add throws on a repeated name.
    /// </summary>
    public void AddBlockView(string name, BlockView view)
    {
      uint viewSN = view.SerialNumber;
      m_DataBlock.RelatedObjects.Add(viewSN);
      m_BlockTable.Add(name, viewSN);
    }

    /// <summary>
    /// Returns 0 for a name never passed to AddBlockView, so block views must be added before the
    /// block references that use them are translated.
    /// </summary>
    public uint GetBlockViewSerial(string name)
    {
      uint sn = 0;
      if (m_BlockTable.Contains(name))
      {
        sn = (uint)m_BlockTable[name];
      }
      return sn;
    }

    public IImporter Importer
    {
      get
      {
        return m_Importer;
      }
      set
      {
        m_Importer = value;
      }
    }

    public IImportedFile ImportedFile
    {
      get
      {
        return m_DataBlock;
      }
    }

    /// <summary>
    /// Removes the raw data block and drops the reference. After this, FileName, AddPoint,
    /// AddBlockView, ImportedFile and CreateEntity on the raw data path no longer have a block to
    /// work with.
    /// </summary>
    public void Undo()
    {
      m_DataBlock.ClearSite();
      m_DataBlock = null;
    }

    public string LayerPrefix
    {
      set
      {
        m_LayerPrefix = value;
      }
    }

    public IMemberManagement Container
    {
      get
      {
        return m_Container;
      }
      set
      {
        m_Container = value;
      }
    }

    public event ProgressEventHandler ProgressEvent;

    /// <summary>
    /// Wraps the percentage in event arguments and raises ProgressEvent; with no subscribers
    /// nothing happens.
    /// </summary>
    public void ProgressPercentage(int percentage)
    {
      ProgressEventArgs pev = new ProgressEventArgs();
      pev.ProgressPercentage = percentage;
      OnProgressEvent(pev);
    }

    protected virtual void OnProgressEvent(ProgressEventArgs args)
    {
      if (ProgressEvent != null)
        ProgressEvent(this, args);
    }

    private void initLayerTable()
    {
      LayerCollection cpLayers = (LayerCollection)m_Project.GetMemberContainer(MandatoryContainers.MCLayer);
      m_LayerManager = new LayerManager(cpLayers);
    }

    /// <summary>
    /// Maps style 7 under its own name, bylayer to 12 and byblock to 11, and continuous to 7 unless
    /// style 7 is already named that. It then adds every other project style, renaming any whose
    /// name clashes.
    /// </summary>
    private void initLinetypeTable()
    {
      m_LineStyleTable = new Hashtable();
      LineStyleCollection cpLinestyle = (LineStyleCollection)m_Project.GetMemberContainer(MandatoryContainers.MCLineStyle);

      m_LineStyleTable.Add(cpLinestyle[7u].LSName.ToLower(), 7u);
      m_LineStyleTable.Add("bylayer", 12u);
      m_LineStyleTable.Add("byblock", 11u);

      // Check if continuos is needed
      if (String.Compare(cpLinestyle[7u].LSName.ToLower(), "continuous") != 0)
      {
        m_LineStyleTable.Add("continuous", 7u);
      }

      // Check for nasty line styles with names like "continuous1"
      foreach (ProjectLineStyle cpLineStyle in cpLinestyle)
      {
        if (cpLineStyle.SerialNumber == 7u) continue;

        string newname = cpLineStyle.LSName.ToLower();
        int count = 0;
        // Appends 1, 2 and so on until the lowercased name is free. For example, a second style
        // named Continuous becomes continuous1, or continuous2 if that is taken too.
        while (m_LineStyleTable.ContainsKey(newname))
        {
          count++;
          newname = cpLineStyle.LSName.ToLower() + count.ToString();
        }
        if (String.Compare(newname, cpLineStyle.LSName, true) != 0)
        {
          // Renames the style in the project itself, so the table key and the stored name stay the
          // same.
          cpLineStyle.LSName = cpLineStyle.LSName + count.ToString();
        }
        m_LineStyleTable.Add(cpLineStyle.LSName.ToLower(), cpLineStyle.SerialNumber);
      }
    }

    private void initDimensionStyleTable()
    {
      m_DimensionStyleTable = new Hashtable();
    }

    /// <summary>
    /// Registers text style 24 first, so other styles with the same name get a numeric suffix
    /// instead. Every other style is renamed and added the same way as in initLinetypeTable.
    /// </summary>
    private void initTextStyleTable()
    {
      m_TextStyleTable = new Hashtable();

      // Add the default textstyle (C3D serial number = 24)
      TextStyleCollection styleCol = (TextStyleCollection)m_Project.GetMemberContainer(MandatoryContainers.MCTextStyle);

      TextStyle textstyle_Standard = (TextStyle)styleCol[24u];
      m_TextStyleTable.Add(textstyle_Standard.StyleName.ToLower(), textstyle_Standard.SerialNumber);

      foreach (TextStyle cpTextStyle in styleCol)
      {
        if (cpTextStyle.SerialNumber == 24u) continue;

        string newname = cpTextStyle.StyleName.ToLower();
        int count = 0;
        while (m_TextStyleTable.ContainsKey(newname))
        {
          count++;
          newname = cpTextStyle.StyleName.ToLower() + count.ToString();
        }
        if (String.Compare(newname, cpTextStyle.StyleName, true) != 0)
        {
          cpTextStyle.StyleName = cpTextStyle.StyleName + count.ToString();
        }
        m_TextStyleTable.Add(cpTextStyle.StyleName.ToLower(), cpTextStyle.SerialNumber);
      }
    }

    // Instance Variables
    IProject m_Project;
    RawDataBlock m_DataBlock;
    /// <summary>
    /// Lowercased linetype name to line style serial; filled by initLinetypeTable and
    /// CreateLinetype.
    /// </summary>
    Hashtable m_LineStyleTable;
    Hashtable m_DimensionStyleTable;
    /// <summary>
    /// Lowercased text style name to text style serial.
    /// </summary>
    Hashtable m_TextStyleTable;
    /// <summary>
    /// Block name, case-sensitive, to block view serial.
    /// </summary>
    Hashtable m_BlockTable;
    LayerManager m_LayerManager;
    /// <summary>
    /// Optional target container for CreateEntity; null routes entities to the raw data container.
    /// </summary>
    IMemberManagement m_Container;
    IImporter m_Importer;
    /// <summary>
    /// Starts empty, so concatenating it with a layer name leaves the name unchanged.
    /// </summary>
    string m_LayerPrefix = "";
  }
  #region DWG Import Classes

  /// <summary>
  /// Explodes the object, then explodes only the first resulting entity again. It translates each
  /// second-level piece whose type has a registered translator, skips the others, and always
  /// returns 0.
  /// </summary>
  public class DwgGenericCivilObjectTranslator : ADwgCommonObjectTranslator
  {
    public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
    {
      Entity ent = obj as Entity;

      DBObjectCollection collection = new DBObjectCollection();
      ent.Explode(collection);

      if (collection.Count > 0)
      {
        Entity firstEnt = collection[0] as Entity;

        DBObjectCollection coll = new DBObjectCollection();
        firstEnt.Explode(coll);

        foreach (DBObject o in coll)
        {
          Type tType = o.GetType();

          if (Importer.IsTranslatorRegistered(tType))
          {
            IDwgObjectTranslator translator = Importer.GetTranslator(tType);
            translator.Translate(o, source, target);
          }
        }
      }
      return 0;
    }
  }

  public class DwgXlineTranslator : ADwgCommonObjectTranslator
  {
    public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
    {
      Autodesk.AutoCAD.DatabaseServices.Xline xLine = obj as Autodesk.AutoCAD.DatabaseServices.Xline;

      global::Trimble.Vce.ForeignCad.XLine.XLineData data = new global::Trimble.Vce.ForeignCad.XLine.XLineData();
      applyLinearData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, data);
      applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, data);

      // Only the base point is converted to normalized units; the unit direction is copied as is.
      Point3d basePoint = UnitsTools.ToNormalizedUnit(xLine.BasePoint);
      data.m_Point0 = new Point3D(basePoint.X, basePoint.Y, basePoint.Z);
      data.m_UnitVector = new Vector3D(xLine.UnitDir.X, xLine.UnitDir.Y, xLine.UnitDir.Z);

      ISnapIn xlineEnt = target.CreateEntity(data);

      return xlineEnt.SerialNumber;
    }

  }

  /// <summary>
  /// Builds hatch data and translates each boundary loop's objects first, so their serials can be
  /// stored in the hatch. It returns 0 and creates no hatch when the pattern file is not found, the
  /// pattern type is neither predefined nor custom, or a loop cannot be read.
  /// </summary>
  public class DwgHatchTranslator : ADwgCommonObjectTranslator
  {
    public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
    {
      Autodesk.AutoCAD.DatabaseServices.Hatch hatch = obj as Autodesk.AutoCAD.DatabaseServices.Hatch;

      global::Trimble.Vce.ForeignCad.Hatch.HatchData data = new global::Trimble.Vce.ForeignCad.Hatch.HatchData();
      applyLinearData(hatch, target, data);
      applyViewableData(hatch, target, data);
      data.m_EntityThickness = 0;
      data.m_Normal = new Vector3D(hatch.Normal.X, hatch.Normal.Y, hatch.Normal.Z);

      data.m_PatternAngle = hatch.PatternAngle;
      data.m_PatternDouble = hatch.PatternDouble;
      data.m_PatternName = hatch.PatternName;
      data.m_PatternScale = hatch.PatternScale;
      data.m_PatternSpace = hatch.PatternSpace;
      data.m_PatternType = (global::Trimble.Vce.ForeignCad.Importer.AcPatternType)hatch.PatternType;

      Point3d lowerPoint = UnitsTools.ToNormalizedUnit(hatch.GeometricExtents.MinPoint);
      Point3d upperPoint = UnitsTools.ToNormalizedUnit(hatch.GeometricExtents.MaxPoint);
      Point3D ptLow = new Point3D(lowerPoint.X, lowerPoint.Y, lowerPoint.Z);
      Point3D ptUp = new Point3D(upperPoint.X, upperPoint.Y, upperPoint.Z);

      data.m_BoundingBox = new Limits3D(ref ptLow, ref ptUp);

      // OCX hatch patternname from acadiso.pat or acad.pat
      global::Trimble.Vce.ForeignCad.HatchEntity.PatternDefinition patternDefinition = null;
      if (data.m_PatternType == global::Trimble.Vce.ForeignCad.Importer.AcPatternType.Predefined)
      {
        string acadHatchPat = String.Empty;
        // Metre, foot and US inch drawings use acad.pat with the pattern scale multiplied by
        // 0.3048; all other units use acadiso.pat unscaled.
        if (UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.M
          || UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.FT
          || UnitsTools.DrawingUnits == global::Trimble.Vce.Interfaces.Units.LinearType.IN_US)
        {
          acadHatchPat = global::Trimble.DiskIO.SearchPath.FindFile("acad.pat");
          data.m_PatternScale *= 0.3048;
        }
        else
        {
          acadHatchPat = global::Trimble.DiskIO.SearchPath.FindFile("acadiso.pat");
        }
        if (!System.IO.File.Exists(acadHatchPat))
        {
          return 0;
        }
      }
      else if (data.m_PatternType == global::Trimble.Vce.ForeignCad.Importer.AcPatternType.Custom)
      {
        // Custom patterns are looked up as the pattern name with a .pat extension on the search
        // path.
        string filename = global::Trimble.DiskIO.SearchPath.FindFile(data.m_PatternName + ".pat");
        if (!System.IO.File.Exists(filename))
        {
          return 0;
        }
      }
      else
      {
        return 0;
      }

      data.m_Pattern = patternDefinition;

      data.m_GradientAngle = hatch.GradientAngle;
      data.m_GradientName = hatch.GradientName;
      data.m_AssociativeHatch = hatch.Associative;
      data.m_Elevation = hatch.Elevation;

      data.m_HatchObjectType = hatch.HatchObjectType;
      data.m_HatchStyle = hatch.HatchStyle;

      data.m_NumberOfLoops = hatch.NumberOfLoops;
      data.m_Boundaries = new uint[hatch.NumberOfLoops][];
      for (int i = 0; i < hatch.NumberOfLoops; ++i)
      {
        object retObj = null;
        ((Autodesk.AutoCAD.Interop.Common.AcadHatch)hatch.AcadObject).GetLoopAt(i, out retObj);
        if (retObj == null)
        {
          return 0;
        }
        Array loops = (Array)retObj;
        data.m_Boundaries[i] = new uint[loops.Length];

        for (int j = 0; j < loops.Length; ++j)
        {
          DBObject boundary = (DBObject)loops.GetValue(j);
          // Each boundary object is translated by the importer's translator for its runtime type,
          // and the resulting serial is stored at its loop and position.
          data.m_Boundaries[i][j] = Importer.GetTranslator(boundary.GetType()).Translate(boundary, source, target);
        }
      }

      ISnapIn hatchEnt = target.CreateEntity(data);

      return hatchEnt.SerialNumber;
    }
  }

  /// <summary>
  /// Builds block reference data that refers to the block view registered by name, and translates
  /// the attributes before creating the reference so their serials can be stored in it.
  /// </summary>
  public class DwgBlockReferenceTranslator : ADwgCommonObjectTranslator
  {
    public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
    {
      Autodesk.AutoCAD.DatabaseServices.BlockReference blockRef = obj as Autodesk.AutoCAD.DatabaseServices.BlockReference;

      global::Trimble.Vce.ForeignCad.BlockReference.BlockRefData data = new global::Trimble.Vce.ForeignCad.BlockReference.BlockRefData();
      data.m_EntityThickness = 0;
      Vector3d normal = blockRef.Normal;
      data.m_Normal = new Vector3D(normal.X, normal.Y, normal.Z);

      Point3d position = UnitsTools.ToNormalizedUnit(blockRef.Position);
      data.m_InsertionPoint = new Point3D(position.X, position.Y, position.Z);
      data.m_Rotation = blockRef.Rotation;
      data.m_XScaleFactor = blockRef.ScaleFactors.X;
      data.m_YScaleFactor = blockRef.ScaleFactors.Y;
      data.m_ZScaleFactor = blockRef.ScaleFactors.Z;
      // Becomes 0 when no block view was added under this exact name.
      data.m_BlockSerial = target.GetBlockViewSerial(blockRef.Name);
      applyViewableData(blockRef, target, data);
      applyLinearData(blockRef, target, data);

      // handle attributes
      foreach (ObjectId objId in blockRef.AttributeCollection)
      {
        // Attributes are opened read-only through the source's active transaction and translated
        // by the translator registered for AttributeReference.
        AttributeReference attRef = (AttributeReference)source.ActiveTransaction.GetObject(objId, OpenMode.ForRead);
        DwgAttributeReferenceTranslator attributeTranslator = Importer.GetTranslator(typeof(AttributeReference)) as DwgAttributeReferenceTranslator;
        uint serialnumber = attributeTranslator.Translate(attRef, source, target);
        data.m_AttributeList.Add(serialnumber);
      }
      ISnapIn blockRefEnt = target.CreateEntity(data);

      return blockRefEnt.SerialNumber;
    }
  }

  #endregion
}
