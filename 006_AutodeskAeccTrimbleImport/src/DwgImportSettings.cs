/*
 * Holds the user-editable options for a DWG import, shown through a property grid. The options are
 * the file length unit, plot scale, layer prefix, and several on/off switches for points,
 * filtering, duplicate block names and corridor content. Each property carries a distinct rank
 * from 0 to 7, and the boolean ones use the Trimble boolean converter. The unit property uses a
 * nested converter that narrows the choices.
 */
using System;

using Trimble.Properties;
using Trimble.Vce.Data;
using Trimble.Vce.Interfaces.Units;
using System.ComponentModel;

using EnumConverter = Trimble.Properties.EnumConverter;
using BooleanConverter = Trimble.Properties.BooleanConverter;

namespace Autodesk.Aecc.Trimble.Import
{

    public class DwgImportSettings : PropertyGridObject
    {
        // Limit converter class to create options in the property grid.        
        internal class LinearTypeConverter : EnumConverter
        {
            public LinearTypeConverter() : base(typeof(LinearType))
            {
            }

            /// <summary>
            /// Returning true makes the grid offer a drop-down of the values from GetStandardValues
            /// below.
            /// </summary>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Only these six units are offered, in this order.
                LinearType[] LinearTypes =
                    new LinearType[] {(LinearType.Feet), (LinearType.Miles),
                                     (LinearType.Meters), (LinearType.Inches), 
                                     (LinearType.Centimeters),
                                     (LinearType.Millimeters)};

                return new StandardValuesCollection(LinearTypes);
            }
        }

        public DwgImportSettings()
        {
        }
		
		[PropertyRank(0), TypeConverter(typeof(LinearTypeConverter))]
        public LinearType FileUnit
		{
            get {return m_FileUnit;}
			set {m_FileUnit = value;}
		}
		
		/// <summary>
		/// Starts at 1.0. No range is enforced, so zero or negative values are stored as given.
		/// </summary>
		[PropertyRank(4)]
        public double PlotScale
		{
			get {return m_PlotScale;}
			set {m_PlotScale = value;}
		}
        
        [PropertyRank(3), TypeConverter(typeof(BooleanConverter))]
        public bool NewFilter
		{
            get {return m_NewFilter;}
            set { m_NewFilter = value; }
		}

        [PropertyRank(1), TypeConverter(typeof(BooleanConverter))]
        public bool CreatePoints
		{
            get { return m_CreatePoints; }
            set { m_CreatePoints = value; }
		}
		
		/// <summary>
		/// Stored as given, including null; defaults to an empty string.
		/// </summary>
		[PropertyRank(2)]
        public String LayerPrefix
		{
            get { return m_LayerPrefix; }
            set { m_LayerPrefix = value; }
		}

        [PropertyRank(5), TypeConverter(typeof(BooleanConverter))]
        public bool IgnoreDuplicateBlockNames
        {
            get { return m_IgnoreDuplicateBlockNames; }
            set { m_IgnoreDuplicateBlockNames = value; }
        }

        [PropertyRank(6), TypeConverter(typeof(BooleanConverter))]
        public bool ImportCorridorFeatureLines
        {
            get { return m_ImportCorridorFeatureLines; }
            set { m_ImportCorridorFeatureLines = value; }
        }

        [PropertyRank(7), TypeConverter(typeof(BooleanConverter))]
        public bool ImportCorridorSubAssemblies
        {
            get { return m_ImportCorridorSubAssemblies; }
            set { m_ImportCorridorSubAssemblies = value; }
        }
        

        /// <summary>
        /// Defaults are meters for the file unit, a plot scale of 1 and an empty layer prefix.
        /// Points and corridor feature lines are on, while the filter, ignoring duplicate block
        /// names and corridor subassemblies are off.
        /// </summary>
        private LinearType m_FileUnit = LinearType.Meters;
		private double m_PlotScale = 1.0d;
        private bool m_NewFilter = false;
        private bool m_CreatePoints = true;
		private string m_LayerPrefix = "";
        private bool m_IgnoreDuplicateBlockNames = false;
        private bool m_ImportCorridorFeatureLines = true;
        private bool m_ImportCorridorSubAssemblies = false;
    }
}
