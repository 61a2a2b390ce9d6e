// Stands in for the survey host's property-grid library (Trimble.Properties): the base of
// settings objects shown in the grid, the rank that orders their rows, and the converters that
// turn a row's text into its value.
using System;

namespace Trimble.Properties
{
    /// <summary>Base of an object whose public properties the host shows in a property grid.</summary>
    public class PropertyGridObject
    {
    }

    /// <summary>The row of a property in the grid, counting from 0.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyRankAttribute : Attribute
    {
        public PropertyRankAttribute(int rank)
        {
            Rank = rank;
        }

        public int Rank { get; private set; }
    }

    public class EnumConverter : System.ComponentModel.EnumConverter
    {
        public EnumConverter(Type type) : base(type)
        {
        }
    }

    public class BooleanConverter : System.ComponentModel.BooleanConverter
    {
    }
}
