// The accessor for the strings of the coordinate geometry editor, read from Resources.resx.
using System.Globalization;
using System.Resources;

namespace AeccCoGoEditor.My.Resources
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("AeccCoGoEditor.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR
        {
            get { return ResourceManager.GetString("AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR", Culture); }
        }

        internal static string AECCTRT_STR_EAST
        {
            get { return ResourceManager.GetString("AECCTRT_STR_EAST", Culture); }
        }

        internal static string AECCTRT_STR_LEFT
        {
            get { return ResourceManager.GetString("AECCTRT_STR_LEFT", Culture); }
        }

        internal static string AECCTRT_STR_NORTH
        {
            get { return ResourceManager.GetString("AECCTRT_STR_NORTH", Culture); }
        }

        internal static string AECCTRT_STR_NO_POINTS_IN_DRAWING
        {
            get { return ResourceManager.GetString("AECCTRT_STR_NO_POINTS_IN_DRAWING", Culture); }
        }

        internal static string AECCTRT_STR_POINT_NOT_FOUND_IN_DRAWING
        {
            get { return ResourceManager.GetString("AECCTRT_STR_POINT_NOT_FOUND_IN_DRAWING", Culture); }
        }

        internal static string AECCTRT_STR_RIGHT
        {
            get { return ResourceManager.GetString("AECCTRT_STR_RIGHT", Culture); }
        }

        internal static string AECCTRT_STR_SELECT_COGO_POINT
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SELECT_COGO_POINT", Culture); }
        }

        internal static string AECCTRT_STR_SELECT_COGO_POINT_OBJECT
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SELECT_COGO_POINT_OBJECT", Culture); }
        }

        internal static string AECCTRT_STR_SELECT_POINT_LOCATION
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SELECT_POINT_LOCATION", Culture); }
        }

        internal static string AECCTRT_STR_SOUTH
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SOUTH", Culture); }
        }

        internal static string AECCTRT_STR_SPECIFY_DIRECTION
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SPECIFY_DIRECTION", Culture); }
        }

        internal static string AECCTRT_STR_SPECIFY_DISTANCE
        {
            get { return ResourceManager.GetString("AECCTRT_STR_SPECIFY_DISTANCE", Culture); }
        }

        internal static string AECCTRT_STR_TO
        {
            get { return ResourceManager.GetString("AECCTRT_STR_TO", Culture); }
        }

        internal static string AECCTRT_STR_UNKNOWN
        {
            get { return ResourceManager.GetString("AECCTRT_STR_UNKNOWN", Culture); }
        }

        internal static string AECCTRT_STR_WEST
        {
            get { return ResourceManager.GetString("AECCTRT_STR_WEST", Culture); }
        }
    }
}
