/*
 * Opens the drawing named by the first argument and prints the answers of the IntersectionUtil
 * queries and ContextRuleHelpers rules about its objects. Objects are fetched by hex handle.
 * Select puts objects in the editor's implied selection and returns the host's bound Selection, so
 * the rules see them as picked ones. Some rules read the current selection themselves; for those
 * the returned Selection is ignored. Show prints ObjectIds as handles, or "none" when null.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.Windows;

namespace Examples
{
    // Part 008: the intersection queries and the ribbon's context rules on the drawing given (such as
    // examples/Part008.dwg.txt), with the objects selected as the rules' selection.
    public static class Part008
    {
        /// <summary>
        /// Must be set by Run before Id, Get or Select is used; all of them read it.
        /// </summary>
        private static Document doc;

        public static void Run(string[] args)
        {
            doc = Application.DocumentManager.Open(args[0], false);

            Console.WriteLine("Intersection queries");
            var a2 = (Alignment)Get("A2");
            var a3 = (Alignment)Get("A3");
            var b1 = (Profile)Get("B1");
            var b2 = (Profile)Get("B2");
            Show("dynamic curb return alignment A2", IntersectionUtil.IsDynamicCurbReturnAlignment(a2));
            Show("dynamic offset alignment A3", IntersectionUtil.IsDynamicOffsetAlignment(a3));
            Show("dynamic curb return profile B1", IntersectionUtil.IsDynamicCurbReturnProfile(b1));
            Show("dynamic offset profile B1", IntersectionUtil.IsDynamicOffsetProfile(b1));
            Show("curb return alignment A2 of an intersection", IntersectionUtil.IsIXCRAlignment(a2));
            Show("curb return profile B2 of an intersection", IntersectionUtil.IsIXCRProfile(b2));
            // Prints the count together with the id the query puts out.
            Show("roads with offset alignment A3", IntersectionUtil.NumOffsetBelongsToIX(a3, out ObjectId last), last);
            Show("roads with offset profile B2", IntersectionUtil.NumOffsetBelongsToIX(b2));
            Show("intersection of A2, of B2", IntersectionUtil.AlignmentIXId(a2), IntersectionUtil.ProfileIXId(b2));
            Show("corridor C1, C2 of an intersection", IntersectionUtil.IsIXCorridor((Corridor)Get("C1")), IntersectionUtil.IsIXCorridor((Corridor)Get("C2")));
            Show("intersections on corridor C1", IntersectionUtil.NumIXsInCorridor((Corridor)Get("C1")), IntersectionUtil.CorridorIXId(Id("C1")));

            Console.WriteLine("Context rules");
            // With no handles the implied selection is set to an empty array, so the rules see
            // nothing selected.
            Selection sel = Select();
            Show("(nothing selected) only alignments, only offset alignments, same network",
                ContextRuleHelpers.ContainsOnlyWithDerivedClass(sel, typeof(Alignment)), ContextRuleHelpers.IsOffsetAlignment(sel), ContextRuleHelpers.IsInSameNetwork(sel));
            sel = Select("A3", "A4");
            Show("A3 A4: only alignments, only offset alignments, only references, more than one type",
                ContextRuleHelpers.ContainsOnlyWithDerivedClass(sel, typeof(Alignment)), ContextRuleHelpers.IsOffsetAlignment(sel),
                ContextRuleHelpers.ContainsOnlyReferenceEnts(sel), ContextRuleHelpers.HasMoreThanOneTypes(sel));
            // Each selected object is passed on its own, and the counts are joined with spaces.
            Show("A2 A3 C1: intersections of each", string.Join(" ", Select("A2", "A3", "C1").Select(ContextRuleHelpers.NumBelongsToIX)));
            Show("A2: only curb return alignments", ContextRuleHelpers.IsCurbReturnAlignment(Select("A2")));
            Show("A3: in more than one intersection", ContextRuleHelpers.BelongsToMoreThanOneIX(Select("A3")[0]));
            Show("E1 E2: sample lines of one group", ContextRuleHelpers.IsSLinSLG(Select("E1", "E2")));
            // The returned Selection is discarded; IsSectionInTheView takes no argument and is
            // shown right after this call.
            Select("E4", "E3");
            Show("E4 E3: the section in its view", ContextRuleHelpers.IsSectionInTheView());
            Select("F1", "F2");
            Show("F1 F2: the mass-haul line in its view", ContextRuleHelpers.IsMHLinthisMHV());
            Show("101: survey point", ContextRuleHelpers.IsSurveyPoint(Select("101")));
            // Sets the selection with marker 1 on the object, which the next rule reads from the
            // editor.
            doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("100"), (IntPtr)1) });
            Show("100 at marker 1: only profile projections", ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
            Show("100 102: in the same view", ContextRuleHelpers.IsInSameView(Select("100", "102")));
            // The second call includes 200 and passes true, where the first passes false.
            Show("201 202: subassemblies of one assembly, with it", ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("201", "202"), false),
                ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("200", "201"), true));
            Show("201, 203: attached to an assembly", ContextRuleHelpers.HasParentAssembly(Select("201")[0]), ContextRuleHelpers.HasParentAssembly(Select("203")[0]));
            Show("302 303 305, 302 304: in the same network", ContextRuleHelpers.IsInSameNetwork(Select("302", "303", "305")),
                ContextRuleHelpers.IsInSameNetwork(Select("302", "304")));
            // This rule takes an ObjectIdCollection of ids, not a Selection.
            Show("306 302: common network", ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { Id("306"), Id("302") })));
            Show("501 502, 501 503: in the same view frame group", ContextRuleHelpers.IsInSameVFG(Select("501", "502")),
                ContextRuleHelpers.IsInSameVFG(Select("501", "503")));
            Show("corridor section editor active", ContextRuleHelpers.IsCorridorSectionEditorCommandActive());
            // Adds a hidden tab with this Id to a new ribbon palette set, so IsTabVisible has a
            // tab of that Id to check.
            RibbonServices.CreateRibbonPaletteSet().RibbonControl.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = "CIVIL.ID_Intersection", IsVisible = false });
            Show("tab CIVIL.ID_Intersection visible", ContextRuleHelpers.IsTabVisible("CIVIL.ID_Intersection"));
        }

        /// <summary>
        /// Parses the handle text as hexadecimal: "101" is 0x101, which is 257, and "A2" is 162.
        /// The false flag means a missing handle is not created.
        /// </summary>
        private static ObjectId Id(string handle) => doc.Database.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);

        /// <summary>
        /// Opens the object read-only.
        /// </summary>
        private static DBObject Get(string handle) => Id(handle).GetObject(OpenMode.ForRead);

        /// Selects the objects in the drawing, as picking them does, and gives the host's bound selection.
        private static Selection Select(params string[] handles)
        {
            doc.Editor.SetImpliedSelection(handles.Select(Id).ToArray());
            return Application.UIBindings.Collections.Selection;
        }

        /// <summary>
        /// A null ObjectId prints "none" and any other prints its handle; all other answers go to
        /// Join unchanged.
        /// </summary>
        private static void Show(string what, params object[] answers) =>
            Console.WriteLine("  {0}: {1}", what, string.Join(", ", answers.Select(a => a is ObjectId id ? (id.IsNull ? "none" : id.Handle.ToString()) : a)));
    }
}
