/*
 * Hosts a Civil 3D extension that builds a ribbon tab when AutoCAD loads it, gates its label form
 * behind a licence check and an end-user agreement, and supplies the geometry and style-reading
 * helpers used to place station/offset labels. Settings chosen on the form reach later code
 * through the static fields: each Start method stores text, placement type, offset, any selection
 * list and the increment, then queues a command string on the active document. Ribbon buttons
 * route through RibbonCommandHandler, which dispatches on button name to a queued command, the
 * licence-file prompt or the help file. Style, point group and block lists are each read inside
 * their own short transaction and returned as sorted lists of name pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using RenmeFen.CivilStationOffsetTools.Entities;
using RenmeFen.CivilStationOffsetTools.Licensing;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

public sealed partial class StationOffsetPlugin : IExtensionApplication
{
    /// <summary>
    /// The static fields carry the form's last choices from a Start method to code that runs later.
    /// Every Start method overwrites LabelText, PlacementType, Offset and Increment.
    /// </summary>
    public static string LabelText;
    /// <summary>
    /// Read by GetPlacementLine and GetLabelPosition to choose how the label point is found.
    /// </summary>
    public static ZALDETIALabelPlacementType PlacementType;
    /// <summary>
    /// Distance used by GetLabelPosition for OffsetFromPlacementObject, where it is rounded to a
    /// whole number before use.
    /// </summary>
    public static double Offset;
    /// <summary>
    /// Set only by StartPointStyleLabeling; the other Start methods leave any earlier list in
    /// place.
    /// </summary>
    public static List<ZALDETIACogoPointStyle> PointStyleSelection;
    /// <summary>
    /// Set only by StartPointGroupLabeling; an earlier list survives calls to the other Start
    /// methods.
    /// </summary>
    public static List<ZALDETIACogoPointGroup> PointGroupSelection;
    /// <summary>
    /// Set only by StartBlockStyleLabeling.
    /// </summary>
    public static List<ZALDETIABlockStyle> BlockStyleSelection;
    /// <summary>
    /// Single form instance: ShowStationOffsetLabelForm creates it once and reuses it, and
    /// Terminate clears the reference.
    /// </summary>
    public static LabelPlacementForm LabelForm;
    /// <summary>
    /// Written last in each Start method, after the command text has been queued.
    /// </summary>
    public static Decimal Increment;

    // ============================================================================ //
    //                                                                              //
    // Initialize Methods                                                           //
    //                                                                              //
    // ============================================================================ //

    /// Initialize automatically when the AutoCAD instance is loaded.
    /// Setup a trigger to finish initializing when Ribbon configuration has
    /// completed.
    public void Initialize()
    {
        // While the ribbon is not yet built, the tab is deferred to ItemInitializedHandler, which
        // unsubscribes itself once it has built the tab.
        if (Autodesk.Windows.ComponentManager.Ribbon == null)
        {
            Autodesk.Windows.ComponentManager.ItemInitialized += ItemInitializedHandler;
        }
        else
        {
            InitializeRibbon();
        }
    }
    /// <summary>
    /// Only drops the reference to the form; it neither closes nor disposes it.
    /// </summary>
    public void Terminate()
    {
        LabelForm = null;
    }

    // ============================================================================ //
    //                                                                              //
    // Launch Methods                                                               //
    //                                                                              //
    // ============================================================================ //

    /// <summary>
    /// Shows the label placement form after the licence and agreement checks.
    /// If the form already exists it is centred on its screen and made visible.
    /// </summary>
    [CommandMethod("ZALDETIAStationOffsetLabel")]
    public static void ShowStationOffsetLabelForm()
    {
        // The licence check runs first; a false result ends the command before the agreement
        // dialog or the form appears.
        if (!IsCopiedToSupport())
            return;

        try
        {
            // HasAcceptedEula may show the agreement dialog modally; declining it leaves the form
            // unshown.
            if (HasAcceptedEula())
            {
                // First call: build the form and show it modelessly, so the drawing stays usable
                // while it is open.
                if (LabelForm == null)
                {
                    LabelForm = new LabelPlacementForm();
                    LabelForm.Visible = true;
                    LabelForm.StartPosition = FormStartPosition.CenterScreen;
                    LabelForm.Show();
                }
                else
                {
                    // Later calls centre the existing form in the working area of its screen, and
                    // Math.Max keeps the top-left corner inside that area. Example: a 1920-wide
                    // area at X 0 with a 600-wide form gives left 660; a 2000-wide form gives
                    // (1920-2000)/2 = -40, clamped to 0.
                    System.Drawing.Rectangle r = Screen.FromControl(LabelForm).WorkingArea;
                    int left = Math.Max(r.X, (r.X + ((r.Width - LabelForm.Width) / 2)));
                    LabelForm.Location = new System.Drawing.Point(left, Math.Max(r.Y, ((r.Y + ((r.Height - LabelForm.Height) / 2)))));
                    LabelForm.Visible = true;
                    // TopMost keeps the reshown form above the AutoCAD window.
                    LabelForm.TopMost = true;
                }
            }
        }
        catch (System.Exception exc)
        {
            // If the exception happens before the form exists, LabelForm is still null here and
            // the report keeps its default icon.
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var report = new IDSUtils.General.ErrorReportDialog(true, string.Empty)
            {
                Icon = LabelForm != null ? LabelForm.Icon : null
            };
            // Any failure in the checks or the form setup ends in an error report that carries the
            // assembly version.
            report.ShowErrorReportDialog(version.ToString(), exc, StringResources.bk(-1752775525));
        }
    }

    /// <summary>
    /// Stores the form's settings in the static fields and queues the command text on the active
    /// document. SendStringToExecute queues the text rather than running it within this call. Every
    /// selection list is left untouched.
    /// </summary>
    public void StartStationLabeling(string tagText, ZALDETIALabelPlacementType tagType, double tagRadiusDistance, Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        var doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775565), true, false, false);
        Increment = unit;
    }

    /// <summary>
    /// Same as StartStationLabeling, but also replaces PointStyleSelection with a reference to the
    /// given list.
    /// </summary>
    public void StartPointStyleLabeling(
        string tagText,
        ZALDETIALabelPlacementType tagType,
        double tagRadiusDistance,
        List<ZALDETIACogoPointStyle> cogoStyles,
        Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        PointStyleSelection = cogoStyles;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775665), true, false, false);
        Increment = unit;
    }

    /// <summary>
    /// Same pattern; replaces PointGroupSelection with the given list.
    /// </summary>
    public void StartPointGroupLabeling(
        string tagText,
        ZALDETIALabelPlacementType tagType,
        double tagRadiusDistance,
        List<ZALDETIACogoPointGroup> cogoGroups,
        Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        PointGroupSelection = cogoGroups;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775212), true, false, false);
        Increment = unit;
    }

    /// <summary>
    /// Same pattern with its own command text and no selection list.
    /// </summary>
    public void StartOffsetLabeling(
        string tagText,
        ZALDETIALabelPlacementType tagType,
        double tagRadiusDistance,
        Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775247), true, false, false);
        Increment = unit;
    }

    /// <summary>
    /// Same pattern as StartOffsetLabeling, with a different command text.
    /// </summary>
    public void StartLabelPlacement(
        string tagText,
        ZALDETIALabelPlacementType tagType,
        double tagRadiusDistance,
        Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775278), true, false, false);
        Increment = unit;
    }

    /// <summary>
    /// Same pattern; replaces BlockStyleSelection with the given list.
    /// </summary>
    public void StartBlockStyleLabeling(
        string tagText,
        ZALDETIALabelPlacementType tagType,
        double tagRadiusDistance,
        List<ZALDETIABlockStyle> blockStyles,
        Decimal unit)
    {
        LabelText = tagText;
        PlacementType = tagType;
        Offset = tagRadiusDistance;
        BlockStyleSelection = blockStyles;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        doc.SendStringToExecute(StringResources.bk(-1752775312), true, false, false);
        Increment = unit;
    }

    // ============================================================================ //
    //                                                                              //
    // Helper Methods                                                               //
    //                                                                              //
    // ============================================================================ //

    /// <summary>
    /// Determines on which side of the perpendicular through the second point
    /// the current point lies.
    /// </summary>
    private bool computeSlope(
        Point3d firstPoint,
        Point2d currentPoint,
        Point2d secondPoint)
    {
        /*
         * Check if the above point exists on the left or the right 
         */

        double slope = (firstPoint.Y - secondPoint.Y) / (firstPoint.X - secondPoint.X); 
        //Slope of the entire "container"
        
        double currentYValue = firstPoint.Y;
        double currentXValue = firstPoint.X;

        // The perpendicular to the chord from firstPoint to secondPoint, passing through
        // secondPoint, is y = inverseNegativeSlop * x + YIntercept. Example: firstPoint (0,0) and
        // secondPoint (10,10) give slope 1, perpendicular slope -1 and intercept 10 - (-1 * 10) =
        // 20.
        double inverseNegativeSlop = -(1 / slope);
        double YIntercept = secondPoint.Y - inverseNegativeSlop * secondPoint.X;

        // Points on or above the perpendicular take the else branch, where the sign of the
        // perpendicular slope decides the answer. In the example, (20,20) is on or above the line
        // (20 >= -20 + 20) and the slope is negative, so the result is false.
        if (!(currentPoint.Y >= inverseNegativeSlop * currentPoint.X + YIntercept))
        {
            // Below the line, X is compared with the perpendicular's X at the same Y. For (0,0) in
            // the example, the line's X at Y 0 is (0 - 20) / -1 = 20, and 0 < 20, so the result is
            // true, the firstPoint side.
            if (currentPoint.X >= (currentPoint.Y - YIntercept) / inverseNegativeSlop)
            {
                if (inverseNegativeSlop > 0)
                    return false;
                else
                    return true;
            }
            else
                return true;
        }
        else
        {
            if (inverseNegativeSlop > 0)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// Calculates an angle between two points
    /// </summary>
    /// <returns>An angle in radians</returns>
    public double GetLineAngle(Point2d p1, Point2d p2)
    {
        Database dwg = Application.DocumentManager.MdiActiveDocument.Database;
        double ang = 0.0;

        // The transaction opens the block table and model space but adds nothing, so committing
        // leaves the drawing unchanged.
        Transaction tr = dwg.TransactionManager.StartTransaction();

        using (tr)
        {
            BlockTable bt;
            bt = tr.GetObject(dwg.BlockTableId, OpenMode.ForRead) as BlockTable;

            BlockTableRecord btr;
            btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
            
            // The Line is temporary and never added to the drawing. Line.Angle measures
            // counter-clockwise from the X axis in the XY plane, so (0,0) to (0,5) gives π/2 and
            // (0,0) to (-5,0) gives π.
            Line line = new Line(new Point3d(p1.X, p1.Y, 0), new Point3d(p2.X, p2.Y, 0));

            ang = line.Angle;

            tr.Commit();
        }

        return ang;
    }
    /// <summary>
    /// Converts degrees to radians
    /// </summary>
    /// <returns>a value in radians</returns>
    private double ConvertToRadians(double d)
    {
        double pi = Math.PI, degree = d, radians;

        // Example: 180 degrees gives π, and 45 gives π/4.
        radians = (pi * degree) / 180;

        return radians;
    }
    /// <summary>
    /// Converts to degrees from radians
    /// </summary>
    /// <returns>a value in degrees</returns>
     private double ConvertToAngle(double r)
    {
        double radians = r;
        double degree;

        // Example: π/2 radians gives 90 degrees.
        degree = (radians * 180) / Math.PI;

        return degree;
    }

    private ObjectId PromptForAlignment(Editor ed)
    {
        // A default ObjectId is null, so a cancelled or failed pick returns ObjectId.Null, which
        // callers can test with IsNull.
        ObjectId alignmentId = new ObjectId();
        PromptEntityOptions options = new PromptEntityOptions(StringResources.bk(-1752775319));
        options.SetRejectMessage(StringResources.bk(-1752775357));
        // False lets classes derived from Alignment be picked as well. AddAllowedClass requires
        // the reject message to be set first, which is why SetRejectMessage comes before it.
        options.AddAllowedClass(typeof(Alignment), false);

        PromptEntityResult result = ed.GetEntity(options);

        if (result.Status != PromptStatus.OK)
            return alignmentId;

        alignmentId = result.ObjectId;

        return alignmentId;
    }

    private ObjectId PromptForLine(Editor ed)
    {
        ObjectId lineId = new ObjectId();
        PromptEntityOptions options = new PromptEntityOptions(StringResources.bk(-1752775388));
        options.SetRejectMessage(StringResources.bk(-1752775416));
        // Same rules as PromptForAlignment, but for Line entities; a cancel returns ObjectId.Null.
        options.AddAllowedClass(typeof(Line), false);

        PromptEntityResult result = ed.GetEntity(options);

        if (result.Status != PromptStatus.OK)
            return lineId;

        lineId = result.ObjectId;

        return lineId;
    }

    /// <summary>
    /// Obtains a point in space. 
    /// </summary>
    private Point3d PromptForPoint(Editor ed, string msg)
    {
        
            PromptPointOptions opt = new PromptPointOptions(msg);
            PromptPointResult rs = ed.GetPoint(opt);

            // A cancelled or failed prompt yields Point3d.Origin, the same value a pick at the
            // origin produces.
            if (rs.Status != PromptStatus.OK)
                return Point3d.Origin;

            return rs.Value;
        
    }
    /// <summary>
    /// This key method obtains the block object selected.
    /// </summary>
    private PromptEntityResult PromptForLabelObject(Editor ed, string promptMsg)
    {
        
            PromptEntityOptions opt = new PromptEntityOptions(promptMsg);

            opt.SetRejectMessage(StringResources.bk(-1752774917));
            // Only these four entity kinds, and classes derived from them, can be picked; any
            // other pick shows the reject message and the prompt repeats.
            opt.AddAllowedClass(typeof(CogoPoint), false);
            opt.AddAllowedClass(typeof(Structure), false);
            opt.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Pipe), false);
            opt.AddAllowedClass(typeof(BlockReference), false);

            PromptEntityResult rs = ed.GetEntity(opt);

            // Returns null rather than the result on cancel, so callers test for null, not for
            // Status.
            if (rs.Status != PromptStatus.OK)
                return null;

            return rs;
        
    }

    private PromptEntityResult PromptForEntity(Editor ed, string promptMsg)
    {

        // No allowed classes are added, so any entity can be picked.
        PromptEntityOptions opt = new PromptEntityOptions(promptMsg);

        opt.SetRejectMessage(StringResources.bk(-1752774917));
        
        PromptEntityResult rs = ed.GetEntity(opt);

        if (rs.Status != PromptStatus.OK)
            return null;

        return rs;

    }


    private PromptEntityResult PromptForPipeOrStructure(Editor ed)
    {
        {
            PromptEntityOptions opt = new PromptEntityOptions(StringResources.bk(-1752774957));
            opt.SetRejectMessage(StringResources.bk(-1752774990));
            // Only pipes and structures can be picked; null on cancel.
            opt.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Pipe), false);
            opt.AddAllowedClass(typeof(Structure), false);

            PromptEntityResult rs = ed.GetEntity(opt);

            if (rs.Status != PromptStatus.OK)
                return null;

            return rs;
        }
    }

    private PromptEntityResult PromptForBlockReference(Editor ed)
    {
        PromptEntityOptions opt = new PromptEntityOptions(StringResources.bk(-1752775024));
        opt.SetRejectMessage(StringResources.bk(-1752775027));
        // Only block references can be picked; null on cancel.
        opt.AddAllowedClass(typeof(BlockReference), false);

        PromptEntityResult rs = ed.GetEntity(opt);

        if (rs.Status != PromptStatus.OK)
            return null;

        return rs;
    }
    /// <summary>
    /// This method returns a line made up from the object id selected by a user.
    /// </summary>
    private Line GetPlacementLine(Transaction tr, ObjectId oId)
    {
        // Create an instance of a Line()
        Line line = new Line();

        // With a placement line the selected object becomes the placement line.
        if (PlacementType.Equals(ZALDETIALabelPlacementType.AlongPlacementLine))
        {
            // The as-cast yields null when the picked object is not a Line. For any other
            // placement type the result is a new, empty Line that is not in the drawing.
            line = tr.GetObject(oId, OpenMode.ForRead) as Line;
        }
        return line;
    }


    /// <summary>
    /// This method gets the label position for the current 
    /// object the user has selected.
    /// </summary>
    private Point2d GetLabelPosition(Point3d centerPoint, Line line, Alignment alignment, Point2d newPoint)
    {
        Point2d newPoint2D = new Point2d();
        // The placement type picks the rule: both line-based types project through
        // GetIntersectionPoint, the offset type steps back from newPoint, and any other type keeps
        // the centre point.
        if (PlacementType.Equals(ZALDETIALabelPlacementType.AlongPlacementLine) ||
            PlacementType.Equals(ZALDETIALabelPlacementType.AlongNewVectorLine))
        {
            // Get the info between the 2
            Point3d info = GetIntersectionPoint(line, centerPoint, newPoint);
            newPoint2D = new Point2d(info.X, info.Y);
        }
        else if (PlacementType.Equals(ZALDETIALabelPlacementType.OffsetFromPlacementObject))
        {
            // Convert.ToInt32 rounds half to even, so an Offset of 2.5 becomes 2 and 3.5 becomes
            // 4. GetOffsetPoint then returns the point that distance from newPoint towards
            // centerPoint. Example: centre (10,0), newPoint (0,0) and Offset 3 give (3,0).
            Point3d info = GetOffsetPoint(centerPoint, new Point3d(newPoint.X, newPoint.Y, 0), Convert.ToInt32(Offset));

            newPoint2D = new Point2d(info.X, info.Y);
        }
        else
        {
            newPoint2D = new Point2d(centerPoint.X, centerPoint.Y);
        }

        return newPoint2D;
    }
    /// <summary>
    /// This method change the position of the offset tag.
    /// </summary>
    private Point2d GetTagPosition(Point3d centerpoint, Point2d newpoint, int radius, Alignment alignment)
    {
        // slope and yIntercept describe the line through centerpoint and newpoint. Worked example
        // used below: centre (0,0), newpoint (10,5) and radius 2 give slope 0.5 and intercept 0.
        double slope = ((centerpoint.Y) - (newpoint.Y)) / ((centerpoint.X) - (newpoint.X));

        double yIntercept = (centerpoint.Y) - (slope * (centerpoint.X));

        Line line = new Line(centerpoint, new Point3d(newpoint.X, newpoint.Y, 0));

        double cY, cX;

        // A vertical chord has no finite slope, so the tag steps along Y away from newpoint.
        if (centerpoint.X == newpoint.X)
            return new Point2d(centerpoint.X, centerpoint.Y + (newpoint.Y < centerpoint.Y ? radius : -radius));

        // The branch depends on the alignment's chord angle, not on this line. For chords no
        // steeper than 45 degrees the tag steps along X. In the example newpoint is to the right,
        // so radius becomes -2 and cY = 0.5 * -2 = -1, giving (-2,-1) on the far side of the
        // centre.
        if (!IsAngleInReversedSector(GetChordAngle(alignment)))
        {
            if (newpoint.X > centerpoint.X)
                radius *= -1;

            cY = ((slope) * ((centerpoint.X) + radius)) + (yIntercept);

            return new Point2d((centerpoint.X + radius), cY);
        }
        else
        {
            // Steeper chords step along Y instead. In the example newpoint is not below the
            // centre, so radius becomes -2, Y is -2 and X is (-2 - 0) / 0.5 = -4, giving (-4,-2).
            if (!(newpoint.Y < centerpoint.Y))
                radius *= -1;
            cX = ((centerpoint.Y + radius) - yIntercept) / (slope);

            return new Point2d(cX, (centerpoint.Y + radius));
        }


    }
    /// <summary>
    /// This method gets the intersection of the placement line with the ray
    /// through the source point and the new point.
    /// </summary>
    private Point3d GetIntersectionPoint(Line pLine, Point3d sourcePoint, Point2d newPoint)
    {
        try
        {
            Point3d startPoint = pLine.StartPoint;
            Point3d endPoint = pLine.EndPoint;

            // Placement line as a1 * x + b1 * y = c1
            double a1 = endPoint.Y - startPoint.Y;
            // b1 is taken as start minus end so that (a1, b1) is a normal of the placement line
            // and c1 is its value at startPoint.
            double b1 = startPoint.X - endPoint.X;
            double c1 = a1 * startPoint.X + b1 * startPoint.Y;

            // Ray as a2 * x + b2 * y = c2
            double a2 = sourcePoint.Y - newPoint.Y;
            double b2 = newPoint.X - sourcePoint.X;
            double c2 = a2 * newPoint.X + b2 * newPoint.Y;

            // Cramer's rule on the two equations. Both lines are unbounded, so the point can lie
            // beyond either segment. Example: placement line (0,0)-(10,0) gives a1 0, b1 -10, c1
            // 0; source (5,5) and new point (5,-5) give a2 10, b2 0, c2 50; the determinant is
            // 100, so x = 500/100 = 5 and y = 0.
            double determinant = a1 * b2 - a2 * b1;

            double x, y;

            // A zero determinant means the lines are parallel or coincide, and the source point is
            // returned unchanged.
            if (determinant == 0)
            {
                x = sourcePoint.X;
                y = sourcePoint.Y;
            }
            else
            {
                x = (b2 * c1 - b1 * c2) / determinant;
                y = (a1 * c2 - a2 * c1) / determinant;
            }

            return new Point3d(x, y, 0);
        }
        catch (System.Exception exc)
        {
            // Any exception, for example from a null pLine, yields the origin.
            exc.ToString();
            return new Point3d(0.00, 0.00, 0.00);
        }
    }
    /// <summary>
    /// This method returns the closest point from the input coordinate and our placement line.
    /// It is worth noting that the overloaded method uses either a Line or an Alignment.
    /// </summary>
    public Point3d GetClosestPoint(Point3d sourcePoint, Line line)
    {
        Point3d newpoint = new Point3d();
        try
        {
            // A null line or a thrown exception leaves the default origin point. With extend set
            // to false the result stays on the segment.
            if (line != null)
            {
                newpoint = line.GetClosestPointTo(sourcePoint, false);
            }
        }
        catch (System.Exception exc)
        {
            exc.ToString();
        }

        return newpoint;
    }

    public Point3d GetClosestPoint(Point3d sourcePoint, Alignment alignment)
    {

        Point3d newpoint = new Point3d();
        try
        {
            // Same as the Line overload; with extend false the point stays within the alignment's
            // own extent.
            if (alignment != null)
            {
                newpoint = alignment.GetClosestPointTo(sourcePoint, false);
            }
        }
        catch (System.Exception exc)
        {
            exc.ToString();
        }

        return newpoint;
    }
    /// <summary>
    /// Returns the point at the given length from the target point
    /// in the direction of the source point.
    /// </summary>
    public Point3d GetOffsetPoint(Point3d sourcePoint, Point3d targetPoint, int length)
    {
        Point3d point = new Point3d();
        try
        {
            // leg1 and leg2 become a unit vector from target towards source, and the result lies
            // length units from target along it, with Z forced to 0. Example: source (10,0),
            // target (0,0) and length 3 give (3,0,0).
            double leg1 = sourcePoint.X - targetPoint.X;

            double leg2 = sourcePoint.Y - targetPoint.Y;

            double dist = Math.Sqrt(((leg1) * (leg1)) + ((leg2) * (leg2)));

            // If the two points coincide, dist is 0 and the divisions produce NaN coordinates
            // rather than an exception, because double division does not throw.
            leg1 /= dist;
            leg2 /= dist;

            point = new Point3d(targetPoint.X + leg1 * length, targetPoint.Y + leg2 * length, 0);
        }
        catch (System.Exception exc)
        {
            // After the report the method returns the default origin point.
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var report = new IDSUtils.General.ErrorReportDialog(string.Empty);
            report.ShowErrorReportDialog(version.ToString(), exc, StringResources.bk(-1752775525));
        }

        return point;
    }
    /// <summary>
    /// This method returns the angle of the chord of an alignment
    /// </summary>
    public double GetChordAngle(Alignment alignment)
    {

        // leg is the horizontal X projection of the chord.
        Point3d startPt = alignment.StartPoint;
        // leg runs along X from the start's X to the end's X, so the angle between chord and leg
        // is the chord's tilt from horizontal, between 0 and π/2 whichever way the chord runs.
        // Example: start (0,0) and end (3,4) give leg (3,0,0), chord (3,4,0) and about 0.927
        // radians (53.13 degrees).
        startPt = new Point3d(startPt.X, 0, 0);

        Point3d endPt = alignment.EndPoint;

        Vector3d leg = startPt.GetVectorTo(new Point3d(endPt.X, 0, 0));

        // startPt is reset to the real start so the chord keeps its Y difference.
        startPt = alignment.StartPoint;

        double angle = startPt.GetVectorTo(alignment.EndPoint).GetAngleTo(leg);

        return angle;
    }
    /// <summary>
    /// This method returns the angle of the chord of a line
    /// </summary>
    public double GetChordAngle(Line line)
    {

        // Same computation as the Alignment overload, with the same 0 to π/2 range.
        Point3d startPt = line.StartPoint;
        startPt = new Point3d(startPt.X, 0, 0);

        Point3d endPt = line.EndPoint;

        Vector3d leg = startPt.GetVectorTo(new Point3d(endPt.X, 0, 0));

        startPt = line.StartPoint;

        double angle = startPt.GetVectorTo(line.EndPoint).GetAngleTo(leg);

        return angle;
    }

    /// <summary>
    /// Is the angle between 45 and 135 degrees or between 225 and 315 degrees.
    /// </summary>
    public bool IsAngleInReversedSector(double slope)
    {

        // The ranges are tested in order and the first match wins: exactly π/4 returns false,
        // while π/2 and 3π/4 return true. GetChordAngle results lie between 0 and π/2, so for them
        // the answer is whether the chord is steeper than 45 degrees.
        double pi4 = Math.PI / 4;
        double pi2 = Math.PI / 2;
        double pi4x3 = pi2 + pi4;
        double pi = Math.PI;
        double pi5x4 = pi + pi4;
        double pi3x2 = pi + pi2;
        double pi7x4 = 2 * Math.PI - pi4;
        double pi2x2 = 2 * Math.PI;

        //First Quadrant case
        if (slope >= 0 && slope <= pi4) return false;

        if (slope >= pi4 && slope <= pi2) return true;

        if (slope >= pi2 && slope <= pi4x3) return true;

        if (slope >= pi4x3 && slope <= pi) return false;

        if (slope >= pi && slope <= pi5x4) return false;

        if (slope >= pi5x4 && slope <= pi3x2) return true;

        if (slope >= pi3x2 && slope <= pi7x4) return true;

        if (slope >= pi7x4 && slope <= pi2x2) return false;

        // Reached only for negative values, values above 2π and NaN.
        return true;
    }

    /// <summary>
    /// Get all of the label styles in this drawing.
    /// </summary>
    public List<ZALDETIALabelStyle> GetLabelStyles()
    {
        List<ZALDETIALabelStyle> output = new List<ZALDETIALabelStyle>();
        CivilDocument civilDocument = CivilApplication.ActiveDocument;
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        var stationOffsetStyles = civilDocument.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles;

        // Returns null rather than an empty list when the collection is missing or empty, so
        // callers must test for null.
        if (stationOffsetStyles != null)
        {
            if (stationOffsetStyles.Count > 0)
            {
                // Label styles are sorted by name in descending order, unlike point styles and
                // groups, which are sorted ascending.
                output =
                ReadLabelStyles(stationOffsetStyles, db).OrderByDescending(p => p.LabelDescription).ToList();
            }
            else
            {
                output = null;
            }
        }
        else
        {
            output = null;
        }

        return output;
    }
    /// <summary>
    /// Gets all of our point styles in this drawing.
    /// </summary>
    public List<ZALDETIACogoPointStyle> GetPointStyles()
    {
        var result = new List<ZALDETIACogoPointStyle>();
        CivilDocument civilDocument = CivilApplication.ActiveDocument;
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        var pointStyles = civilDocument.Styles.PointStyles;

        if (pointStyles != null)
        {
            if (pointStyles.Count > 0)
            {
                // Sorted ascending by name; null is returned for a missing or empty collection.
                result =
                ReadPointStyles(pointStyles, db).OrderBy(x => x.CogoPointStyleDescription).ToList();
            }
            else
            {
                result = null;
            }
        }
        else
        {
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Gets all of our PointGroup's in this drawing.
    /// </summary>
    public List<ZALDETIACogoPointGroup> GetPointGroups()
    {
        var result = new List<ZALDETIACogoPointGroup>();
        CivilDocument civilDocument = CivilApplication.ActiveDocument;
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        var pointGroups = civilDocument.PointGroups;

        if (pointGroups != null)
        {
            if (pointGroups.Count > 0)
            {
                // Groups are sorted by name, and the group whose name equals a fixed resource
                // string is left out.
                result =
                ReadPointGroups(pointGroups, db).OrderBy(x => x.CogoPointGroupDescription).Where(x => x.CogoPointGroupDescription != StringResources.bk(-1752775440)).ToList();
            }
            else
            {
                result = null;
            }
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Given a collection object of our Station Offset label styles. This method
    /// goes through all of the style objects located into this drawing.
    /// </summary>
    public List<ZALDETIALabelStyle> ReadLabelStyles(Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection tipo, Database yourType)
    {
        var result = new List<ZALDETIALabelStyle>();

        // Each id is opened for read and turned into a pair whose description and value are both
        // the object's name. The transaction is disposed without a commit, which aborts it;
        // nothing has changed.
        using (var tr = yourType.TransactionManager.StartTransaction())
        {
            foreach (var i in tipo)
            {
                var style = tr.GetObject(i, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;
                var newStyle = new ZALDETIALabelStyle();
                newStyle.LabelDescription = style.Name;
                newStyle.LabelValue = style.Name;
                result.Add(newStyle);
            }
            return result;
        }
    }
    /// <summary>
    /// Given a collection object of our Point Styles. This method
    /// goes through all of the point style objects located into 
    /// this drawing.
    /// </summary>
    public List<ZALDETIACogoPointStyle> ReadPointStyles(Autodesk.Civil.DatabaseServices.Styles.PointStyleCollection tipo, Database yourType)
    {
        var result = new List<ZALDETIACogoPointStyle>();

        // Same pattern as ReadLabelStyles, for point styles.
        using (var tr = yourType.TransactionManager.StartTransaction())
        {
            foreach (var i in tipo)
            {
                var style = tr.GetObject(i, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;
                var newStyle = new ZALDETIACogoPointStyle();
                newStyle.CogoPointStyleDescription = style.Name;
                newStyle.CogoPointStyleValue = style.Name;
                result.Add(newStyle);
            }
            return result;
        }
    }
    /// <summary>
    /// Given a collection object of our Point Groups. This method
    /// goes through all of the point group objects located into 
    /// this drawing.
    /// </summary>
    public List<ZALDETIACogoPointGroup> ReadPointGroups(Autodesk.Civil.DatabaseServices.PointGroupCollection tipo, Database yourType)
    {
        var result = new List<ZALDETIACogoPointGroup>();

        // Same pattern as ReadLabelStyles, for point groups.
        using (var tr = yourType.TransactionManager.StartTransaction())
        {
            foreach (var i in tipo)
            {
                var style = tr.GetObject(i, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointGroup;
                var newStyle = new ZALDETIACogoPointGroup();
                newStyle.CogoPointGroupDescription = style.Name;
                newStyle.CogoPointGroupValue = style.Name;
                result.Add(newStyle);
            }
            return result;
        }
    }

    public List<ZALDETIABlockStyle> GetBlockStyles()
    {
        CivilDocument civilDocument = CivilApplication.ActiveDocument;
        Database db = Application.DocumentManager.MdiActiveDocument.Database;

        var blocks = ReadBlockStyles(db);

        // Unlike the other Get methods, this always returns a list, possibly empty, sorted
        // ascending by block name.
        return (
            from b in blocks
            orderby b.BlockStyleDescription
            select b
            ).ToList();
    }

    public List<ZALDETIABlockStyle> ReadBlockStyles(Database tipo)
    {
        var result = new List<ZALDETIABlockStyle>();

        var db = HostApplicationServices.WorkingDatabase;

        // Start a transaction
        var tr = db.TransactionManager.StartTransaction();
        using (tr)
        {
            // Open the Block table for read
            var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);

            foreach (ObjectId objID in bt)
            {
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(objID, OpenMode.ForRead, false);
                // Layout records (model and paper space) are skipped. Every other record,
                // anonymous and external-reference definitions included, is listed by name.
                if (!btr.IsLayout)
                {
                    var newBlockStyle = new ZALDETIABlockStyle();
                    newBlockStyle.BlockStyleDescription = btr.Name;
                    newBlockStyle.BlockStyleValue = btr.Name;
                    result.Add(newBlockStyle);
                }
            }

            // Committing is cheaper than aborting
            tr.Commit();

            return result;
        }
    }
    // ============================================================================ //
    //                                                                              //
    // Command Helper Methods                                                       //
    //                                                                              //
    // ============================================================================ //

    /// <summary>
    /// Initializes the extension after the Ribbon has been created. Called after 
    /// the ItemInitialized event is triggered by the ribbon.
    /// </summary>
    /// <param name="sender">Object which triggered the event</param>
    /// <param name="e">Event arguments which contains the initialized ribbon item.</param>
    private void ItemInitializedHandler(object sender, Autodesk.Windows.RibbonItemEventArgs e)
    {
        // Check if the Ribbon is available.
        if (Autodesk.Windows.ComponentManager.Ribbon != null)
        {
            // Build once, then unsubscribe so later ribbon item events do not add a second tab.
            InitializeRibbon();
            Autodesk.Windows.ComponentManager.ItemInitialized -= ItemInitializedHandler;
        }
    }

    /// <summary>
    /// Creates the ribbon tab of this program with its panel and buttons.
    /// </summary>
    public void InitializeRibbon()
    {

        try
        {
            // The folder of the assembly's first module, without a trailing separator.
            string pluginPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            BuildRibbonTab(pluginPath);

        }
        catch (System.Exception ex)
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var report = new IDSUtils.General.ErrorReportDialog(string.Empty);
            report.ShowErrorReportDialog(version.ToString(), ex, StringResources.bk(-1752775525));

            // Besides the report dialog, the message and stack trace are also shown in a message
            // box.
            System.Windows.MessageBox.Show("" + ex.Message + System.Environment.NewLine + ex.StackTrace);
        }
    }

    public void BuildRibbonTab(string executingDir)
    {
        try
        {
            Autodesk.Windows.RibbonControl ribbonControl = Autodesk.Windows.ComponentManager.Ribbon;

            Autodesk.Windows.RibbonTab ribbonTab = new Autodesk.Windows.RibbonTab();
            ribbonTab.Title = StringResources.bk(-1752775041);
            ribbonTab.Id = StringResources.bk(-1752775057);
            // Each call adds a new tab; InitializeRibbon runs once, either from Initialize or from
            // the deferred handler.
            ribbonControl.Tabs.Add(ribbonTab);

            Autodesk.Windows.RibbonPanelSource ribbonPanelSource = new Autodesk.Windows.RibbonPanelSource();
            ribbonPanelSource.Title = StringResources.bk(-1752775098);


            Autodesk.Windows.RibbonPanel ribPanel = new Autodesk.Windows.RibbonPanel();
            ribPanel.Source = ribbonPanelSource;
            ribbonTab.Panels.Add(ribPanel);

            Autodesk.Windows.RibbonRowPanel rowPanel = new Autodesk.Windows.RibbonRowPanel();

            // Row buttons are named with the same resource keys that RibbonCommandHandler.Execute
            // compares against, so names and handler branches must stay in step. This first one
            // routes to the licence-file prompt.
            rowPanel.Items.Add(CreateRowButton(StringResources.bk(-1752775496), StringResources.bk(-1752775496),
                LoadRibbonImage(executingDir, StringResources.bk(-1752775131)), true));

            // Row breaks put each small button on its own line in the row panel.
            rowPanel.Items.Add(new Autodesk.Windows.RibbonRowBreak());

            // The second row button routes to the help file.
            rowPanel.Items.Add(CreateRowButton(StringResources.bk(-1752775536), StringResources.bk(-1752775536),
                LoadRibbonImage(executingDir, StringResources.bk(-1752775164)), true));

            rowPanel.Items.Add(new Autodesk.Windows.RibbonRowBreak());

            // The large button's name selects the queued command in RibbonCommandHandler.Execute.
            ribbonPanelSource.Items.Add(CreateLargeButton(StringResources.bk(-1752775454), StringResources.bk(-1752774682),
                LoadRibbonImage(executingDir, StringResources.bk(-1752774695)), true));

            ribbonPanelSource.Items.Add(new Autodesk.Windows.RibbonSeparator());
            // Final layout: the large button, a separator, then the stacked small buttons.
            ribbonPanelSource.Items.Add(rowPanel);
        }
        catch (System.Exception ex)
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var report = new IDSUtils.General.ErrorReportDialog(string.Empty);
            report.ShowErrorReportDialog(version.ToString(), ex, StringResources.bk(-1752775525));

            System.Windows.MessageBox.Show(ex.Message + System.Environment.NewLine + ex.StackTrace);
        }
    }
    /// <summary>
    /// Large vertical ribbon button with text.
    /// </summary>
    private Autodesk.Windows.RibbonButton CreateLargeButton(string title, string text, System.Windows.Media.ImageSource image, bool enabled)
    {
        // One image serves both sizes. Each button gets its own RibbonCommandHandler, which reads
        // Name to pick an action.
        var ret = new Autodesk.Windows.RibbonButton();

        ret.Name = title;
        ret.Text = text;
        ret.ShowText = true;
        ret.ShowImage = true;
        ret.Image = image;
        ret.LargeImage = image;
        ret.Orientation = System.Windows.Controls.Orientation.Vertical;
        ret.Size = Autodesk.Windows.RibbonItemSize.Large;
        ret.IsEnabled = enabled;
        ret.CommandHandler = new RibbonCommandHandler();

        return ret;
    }
    /// <summary>
    /// Row panel button
    /// </summary>
    private Autodesk.Windows.RibbonButton CreateRowButton(string title, string text, System.Windows.Media.ImageSource image, bool enabled)
    {
        // Name is what RibbonCommandHandler.Execute matches; the button shows only its image.
        var ret = new Autodesk.Windows.RibbonButton();
        ret.Name = title;
        ret.ShowImage = true;
        ret.Image = image;
        ret.LargeImage = image;
        ret.CommandHandler = new RibbonCommandHandler();

        return ret;
    }
    /// <summary>
    /// This method creates our ribbon icons from available png files.
    /// </summary>
    public System.Windows.Media.ImageSource LoadRibbonImage(string path, string imageName)
    {
        var bitmap = new System.Windows.Media.Imaging.BitmapImage();
        bitmap.BeginInit();
        // path and imageName are joined by plain concatenation, so any separator between them has
        // to come from one of the two strings. Setting UriSource must happen between BeginInit and
        // EndInit.
        bitmap.UriSource = new Uri(path + imageName, UriKind.RelativeOrAbsolute);
        bitmap.EndInit();

        return bitmap;
    }
    /// <summary>
    /// Gets the folder of this assembly, ending in a directory separator.
    /// </summary>
    public static string GetPluginFolder()
    {
        string currentDirectory;
        char directoryChar;
        string sourcePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
        directoryChar = System.IO.Path.DirectorySeparatorChar;
        // Cuts the assembly location at its last separator and adds one back, so a location ending
        // in \bin\a.dll gives a folder ending in \bin\.
        sourcePath = sourcePath.Substring(0, sourcePath.LastIndexOf(directoryChar));
        currentDirectory = sourcePath + directoryChar;

        return currentDirectory;
    }


    private static bool IsCopiedToSupport()
    {
        #region Licensing Information

        // Returns true when the stored licence verifies, possibly after the licensing steps below;
        // false ends the calling command.
        IDSUtils.License.Protection lProtection = new IDSUtils.License.Protection();

        // Check to see if the license expiration date is getting close.
        string licenseKey = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774725));
        // An empty stored licence key skips the expiry reminder.
        if (licenseKey != String.Empty)
            LicExpirationHelper.CheckLicenseDatesToOfferUpdate(CivilStationOffsetProperties.Properties, lProtection, licenseKey);

        // The first verification uses the stored licence key plus a required metadata string. On
        // success the else branch below clears both flags and returns true.
        if (!lProtection.verify(CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774725)), StringResources.bk(-1752774763)))
        {
            // indicate that this user is not licenseable or licensed and prompt options to license
            if (licenseKey != String.Empty)
                LicExpirationHelper.CheckLicenseDatesToOfferUpdate(CivilStationOffsetProperties.Properties, lProtection, licenseKey);
            // The flag is upper-cased before it is compared with "TRUE", so any casing of True
            // counts.
            string registryBuild = (CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774771))).ToUpper();
            if (registryBuild != true.ToString().ToUpper())
            {
                try
                {
                    // The server and licensing-form path is taken only when no licence key is
                    // stored at all.
                    if (CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774725)).Length == 0)
                    {
                        FormLicensing lLicensingForm = new FormLicensing(CivilStationOffsetProperties.Properties);
                        try
                        {
                            // AcquireLicenseFromServer runs first because of &&. The yes/no
                            // question comes only when it fails and a non-empty product key is
                            // stored.
                            if (!AcquireLicenseFromServer() && CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774809)) != null && CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774809)).Length != 0)
                            {
                                // Both answers set the flag to True and show the same message.
                                if (MessageBox.Show(StringResources.bk(-1752774817), StringResources.bk(-1752776499), MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    try
                                    {
                                        CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752774771), true.ToString());
                                        MessageBox.Show(StringResources.bk(-1752776519));
                                    }
                                    catch
                                    {

                                    }
                                }
                                else
                                {
                                    CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752774771), true.ToString());
                                    MessageBox.Show(StringResources.bk(-1752776519));
                                }
                            }

                            // check again build registry setting
                            if ((CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776605))).ToUpper() != true.ToString().ToUpper())
                            {
                                try
                                {
                                    lLicensingForm.ShowDialog();
                                }
                                catch
                                {
                                }
                            }
                        }
                        finally
                        {
                            lLicensingForm.Dispose();
                        }
                    }
                }
                catch
                {
                    // Any exception in this block shows a message and fails the check.
                    MessageBox.Show(StringResources.bk(-1752776636));
                    return false;
                }
            }

            // activate the application
            if (lProtection.verify(CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774725))))
            {
                // indicate that this user is now licensed
                try
                {
                    // On success both flags are reset to False; a failure to save them is ignored
                    // and the result stays true.
                    CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752774771), false.ToString());
                    CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752776605), false.ToString());
                }
                catch
                {

                }
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        { // indicate that this user is licensed
            try
            {
                // Same flag reset as after a late verification, for a licence that verified on the
                // first try.
                CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752774771), false.ToString());
                CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752776605), false.ToString());
            }
            catch
            {
            }
            return true;
        }

        #endregion
    }

    private static void PrepopulateLicenseIfItExists(CivilStationOffsetProperties envProp)
    {
        // A licence file in the working folder is read into the product-key property, the one
        // AcquireLicenseFromServer sends as request.productKey. The file is then deleted, so it is
        // imported only once.
        string licLocation = System.IO.Path.Combine(CivilStationOffsetProperties.WorkingPath, StringResources.bk(-1752776695));
        if (System.IO.File.Exists(licLocation))
        {
            envProp.setProperty(StringResources.bk(-1752774809), System.IO.File.ReadAllText(licLocation));
            System.IO.File.Delete(licLocation);
        }
        // A placeholder file, if present, sets a further property to a fixed value and is likewise
        // deleted.
        string tmpPlaceholderFile = System.IO.Path.Combine(CivilStationOffsetProperties.WorkingPath, StringResources.bk(-1752776212));
        if (System.IO.File.Exists(tmpPlaceholderFile))
        {
            envProp.setProperty(StringResources.bk(-1752776247), StringResources.bk(-1752776283));
            System.IO.File.Delete(tmpPlaceholderFile);
        }
    }

    /// <summary>
    /// The ribbon's licence-path button: asks for the path of a product-key file, copies it into
    /// the working folder and imports it there through PrepopulateLicenseIfItExists.
    /// </summary>
    private static void HandleLicensePathPrompting()
    {
        Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
        PromptStringOptions opt = new PromptStringOptions("\nLicence file path: ");
        // Without AllowSpaces the space key would end input, so a path containing spaces could not
        // be typed.
        opt.AllowSpaces = true;
        PromptResult rs = ed.GetString(opt);

        // A cancelled prompt, or a path to a file that does not exist, returns without any change.
        if (rs.Status != PromptStatus.OK || !System.IO.File.Exists(rs.StringResult))
            return;

        // CreateDirectory does nothing when the folder already exists. Copy overwrites any earlier
        // file of the same name, and the import then deletes the copy.
        System.IO.Directory.CreateDirectory(CivilStationOffsetProperties.WorkingPath);
        System.IO.File.Copy(rs.StringResult, System.IO.Path.Combine(CivilStationOffsetProperties.WorkingPath, StringResources.bk(-1752776695)), true);
        PrepopulateLicenseIfItExists(CivilStationOffsetProperties.Properties);
    }

    private static bool AcquireLicenseFromServer()
    {
        #region Licensing check

        try
        {
            IDSUtils.License.Protection lProtection = new IDSUtils.License.Protection();

            IDSUtils.License.LicensingController.CheckOutLicenseRequest request = new IDSUtils.License.LicensingController.CheckOutLicenseRequest();
            string[] requiredMetaData = new string[] { StringResources.bk(-1752774763) };

            // No stored licence key means no server call.
            if (CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774725)) == String.Empty)
                return false;

            // check at most once a day
            string dateLastChecked = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776279));
            // The stored value is in DateTime ticks; 864000000000 ticks of 100 ns each is 24
            // hours, so a check within a day of the last one returns false. A stored value that
            // does not parse throws, and the catch returns false.
            if (dateLastChecked != String.Empty)
            {
                DateTime dateOfLastCheck = new DateTime(Convert.ToInt64(dateLastChecked));

                if (DateTime.Now.Ticks - dateOfLastCheck.Ticks < 864000000000L)
                    return false;
            }

            // The timestamp is saved before the request, so a failed request also blocks retries
            // for a day.
            CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752776279), DateTime.Now.Ticks.ToString());

            // The request carries this machine's identifier plus the product key, server and
            // source settings read from the properties.
            request.machineIdentifier = lProtection.getMachineIdentifier();
            request.applicationName = StringResources.bk(-1752776308);
            request.productKey = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752774809));
            request.licenseType = StringResources.bk(-1752776347);
            request.serverAddress = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776363));
            request.licenseSource = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776383));
            request.requiredMetaData = requiredMetaData;

            string licenseKey = new IDSUtils.License.LicensingController().acquireLicenseFromExternalServer(request,
                CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776398)).Trim().ToUpper().Equals(StringResources.bk(-1752776415)),
                CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752776428)));

            // A reply that starts with the marker string counts as failure and leaves both
            // properties unchanged.
            if (licenseKey.StartsWith(StringResources.bk(-1752776441)))
                return false;

            // Update properties.
            CivilStationOffsetProperties.Properties.setProperty(
                    StringResources.bk(-1752774809), request.productKey.Trim());
            // On success the trimmed product key and the new licence key are stored for the next
            // verification.
            CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752774725), licenseKey);
            return true;
        }
        catch
        {
            // Any exception, from the request or from reading properties, yields false.
            return false;
        }

        #endregion
    }

    private static bool HasAcceptedEula()
    {
        // Acceptance is tied to the exact assembly version string, so a new version shows the
        // agreement again.
        string currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        if (CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752775948)) == currentVersion)
        {
            string accepted = CivilStationOffsetProperties.Properties.getProperty(StringResources.bk(-1752775943));
            // The stored value is compared exactly with "True", unlike the upper-cased flag checks
            // in IsCopiedToSupport.
            if (accepted == true.ToString())
                return true;
        }

        // The form is shown modally, and only a Yes result stores acceptance.
        Form eulaForm = new FormEULA(GetPluginFolder());
        eulaForm.ShowDialog();
        if (eulaForm.DialogResult == DialogResult.Yes)
        {
            CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752775948),
                    System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752775943), true.ToString());
            return true;
        }

        // Any other result records False but keeps the stored version, so the next run asks again.
        CivilStationOffsetProperties.Properties.setProperty(StringResources.bk(-1752775943), false.ToString());
        return false;
    }

    private static void OpenHelpFile()
    {
        string hfPath = null;

        try
        {
            // The help path is the assembly's folder plus a fixed file name; ShowHelp is given no
            // parent control.
            hfPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + StringResources.bk(-1752776007);

            System.Windows.Forms.Help.ShowHelp(null, hfPath);

        }
        catch (System.Exception exc)
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var report = new IDSUtils.General.ErrorReportDialog(string.Empty);
            // A failure to open the help is reported through the error dialog and the command
            // simply ends.
            report.ShowErrorReportDialog(version.ToString(), exc, StringResources.bk(-1752775525));
        }

    }

    /// <summary>
    /// Ribbon button handler class
    /// </summary>
    public sealed class RibbonCommandHandler : System.Windows.Input.ICommand
    {
        /// <summary>
        /// CanExecute never changes, so the event keeps no handlers and never fires.
        /// </summary>
        event EventHandler System.Windows.Input.ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            // As far as this handler goes, every button is always enabled.
            return true;
        }

        public void Execute(object parameter)
        {
            Autodesk.Windows.RibbonButton button = null;

            Document doc = Application.DocumentManager.MdiActiveDocument;

            // parameter is the clicked button; any other object matches no branch, and nothing
            // happens.
            button = parameter as Autodesk.Windows.RibbonButton;

            // Dispatch is by button Name, which must equal the names given in BuildRibbonTab. The
            // large button queues a command; the other two run their methods directly.
            if (button != null && button.Name == StringResources.bk(-1752775454))
                doc.SendStringToExecute(StringResources.bk(-1752775463), true, false, false);
            else if (button != null && button.Name == StringResources.bk(-1752775496))
                HandleLicensePathPrompting();
            else if (button != null && button.Name == StringResources.bk(-1752775536))
                OpenHelpFile();
        }
    }
}
