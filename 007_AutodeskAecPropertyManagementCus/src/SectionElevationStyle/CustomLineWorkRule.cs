/*
 * Turns a section/elevation LineWorkRule into four display strings: component, context, color name
 * and description. The constructor resolves the component id and casts the filter flags to
 * RuleContext. Standard ids 1 to 13 map to resource strings, and higher ids are looked up in a
 * caller-supplied ComponentIdNameMap. Context flags match only exact single values or the three
 * listed combinations. Any unmatched id or flag value leaves the field defaults "Unknown" and
 * "Other" in place.
 */
using System;

using AecBase = Autodesk.Aec;
using AecProp = Autodesk.Aec.PropertyData;
using AecPropDb = Autodesk.Aec.PropertyData.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SectionElevationStyle
{
    public class CustomLineWorkRule
    {
        public CustomLineWorkRule()
        {
        }

        /// <summary>
        /// The component map is consulted only for ids above 13, the value of
        /// StandardComponent.Subdivision10.
        /// </summary>
        public CustomLineWorkRule(AecBase.DatabaseServices.LineWorkRule rule, ComponentIdNameMap components)
        {
            this.initializeComponent(rule.ComponentId, components);
            this.initializeContext((RuleContext)rule.FilterFlags);
            this.m_color = rule.Color;
            this.m_description = rule.Description;
        }

        public String Component
        {
            get { return this.m_component; }
        }

        public String Context
        {
            get { return this.m_context; }
        }

        public String Color
        {
            get { return this.m_color.ColorNameForDisplay; }
        }

        public String Description
        {
            get { return this.m_description; }
        }

        /// <summary>
        /// Each member is one bit, so a rule can carry any combination, but initializeContext
        /// recognizes only the exact values declared here.
        /// </summary>
        [Flags]
        private enum RuleContext : int
        {
            DefiningLine = 1,
            Hidden = 2,
            Subdivision01 = 4,
            Subdivision02 = 8,
            Subdivision03 = 16,
            Subdivision04 = 32,
            Subdivision05 = 64,
            Subdivision06 = 128,
            Subdivision07 = 256,
            Subdivision08 = 512,
            Subdivision09 = 1024,
            Subdivision10 = 2048,
            SurfaceHatch = 4096,
            SectionHatch = 8192,
            /// <summary>
            /// 4*1023 = 4092, which sets bits 2 through 11, exactly the Subdivision01 to
            /// Subdivision10 flags.
            /// </summary>
            AnySubdivision = 4*1023,
            AnyVisible = 4*1023+1,
            /// <summary>
            /// 4095 adds DefiningLine (1) and Hidden (2) to the subdivision bits; SurfaceHatch and
            /// SectionHatch are not included.
            /// </summary>
            AnyVisibleOrHidden = 4*1024-1
        }

        /// <summary>
        /// Unlike RuleContext, these ids are sequential: Erased is 3, Subdivision01 is 4 and
        /// Subdivision10 is 13.
        /// </summary>
        private enum StandardComponent : int
        {
            DefiningLine = 1,
            Hidden,
            Erased,
            Subdivision01,
            Subdivision02,
            Subdivision03,
            Subdivision04,
            Subdivision05,
            Subdivision06,
            Subdivision07,
            Subdivision08,
            Subdivision09,
            Subdivision10
        }

        private void initializeComponent(short componentId, ComponentIdNameMap components)
        {
            StandardComponent c = (StandardComponent)componentId;

            // For a custom id missing from the map, TryGetValue writes null into m_component in
            // place of the Unknown default.
            if (c > StandardComponent.Subdivision10)
            {
                components.TryGetValue(componentId, out this.m_component);
                return;
            }

            // Ids of 0 or below match no case and keep the Unknown default.
            switch (c)
            {
                case StandardComponent.DefiningLine:
                    this.m_component = StringResourceManager.GetString(
                        "Section2dStyle.StandardComponent.DefiningLine");
                    break;

                case StandardComponent.Hidden:
                    this.m_component = StringResourceManager.GetString(
                        "Section2dStyle.Hidden");
                    break;

                case StandardComponent.Erased:
                    this.m_component = StringResourceManager.GetString(
                        "Section2dStyle.StandardComponent.Erased");
                    break;

                case StandardComponent.Subdivision01:
                case StandardComponent.Subdivision02:
                case StandardComponent.Subdivision03:
                case StandardComponent.Subdivision04:
                case StandardComponent.Subdivision05:
                case StandardComponent.Subdivision06:
                case StandardComponent.Subdivision07:
                case StandardComponent.Subdivision08:
                case StandardComponent.Subdivision09:
                case StandardComponent.Subdivision10:
                    String standardComponentFormat = StringResourceManager.GetString(
                        "Section2dStyle.StandardComponent.SubdivisionFormat");
                    // Subtracting enum values gives a 1-based index: Subdivision03 (6) -
                    // Subdivision01 (4) + 1 = 3.
                    this.m_component = String.Format(
                        standardComponentFormat,
                        c - StandardComponent.Subdivision01 + 1);
                    break;
            }
        }

        private void initializeContext(RuleContext context)
        {
            // Mixed flags such as DefiningLine|Hidden = 3, or either hatch flag, match no case and
            // leave m_context as Other.
            switch (context)
            {
                case RuleContext.DefiningLine:
                    this.m_context = StringResourceManager.GetString(
                        "Section2dStyle.RuleContext.OnDefiningLine");
                    break;

                case RuleContext.Hidden:
                    this.m_context = StringResourceManager.GetString(
                        "Section2dStyle.Hidden");
                    break;

                case RuleContext.Subdivision01:
                case RuleContext.Subdivision02:
                case RuleContext.Subdivision03:
                case RuleContext.Subdivision04:
                case RuleContext.Subdivision05:
                case RuleContext.Subdivision06:
                case RuleContext.Subdivision07:
                case RuleContext.Subdivision08:
                case RuleContext.Subdivision09:
                case RuleContext.Subdivision10:
                    int subdivision = 1;
                    // Dividing by 4 leaves a power of two, and each halving adds one. For
                    // Subdivision03 = 16: 16/4 = 4, 4→2 gives 2, 2→1 gives 3, so the result is 3.
                    for (int bit = (int)context / (int)RuleContext.Subdivision01; bit > 1; bit >>= 1)
                        subdivision++;
                    this.m_context = withinSubdivision(subdivision);
                    break;

                case RuleContext.AnySubdivision:
                    this.m_context = StringResourceManager.GetString(
                        "Section2dStyle.RuleContext.WithinAnySubdivision");
                    break;

                case RuleContext.AnyVisible:
                    this.m_context = StringResourceManager.GetString(
                        "Section2dStyle.RuleContext.AnyVisible");
                    break;

                case RuleContext.AnyVisibleOrHidden:
                    this.m_context = StringResourceManager.GetString(
                        "Section2dStyle.RuleContext.AnyVisibleOrHidden");
                    break;
            }
        }

        private String withinSubdivision(int subdivision)
        {
            String withinSubdivisionFormat = StringResourceManager.GetString(
                "Section2dStyle.RuleContext.WithinSubdivisionFormat");

            // The localized format receives the 1-based subdivision number.
            return String.Format(withinSubdivisionFormat, subdivision);
        }

        protected Autodesk.AutoCAD.Colors.Color m_color;
        /// <summary>
        /// These defaults survive for any component or context value that the initializers do not
        /// match.
        /// </summary>
        protected String m_component = StringResourceManager.Unknown;
        protected String m_context = StringResourceManager.Other;
        protected String m_description = String.Empty;
    }

    public class CustomLineWorkRuleCollection : System.Collections.Generic.List<CustomLineWorkRule>
    {
    }

    /// <summary>
    /// Keys are the short component ids read from LineWorkRule.ComponentId.
    /// </summary>
    public class ComponentIdNameMap : System.Collections.Generic.Dictionary<Int16, String>
    {
    }
}
