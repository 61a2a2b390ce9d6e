// Stand-in for the civil layer's ambient settings of a drawing (Autodesk.Civil.Settings.SettingsAmbient):
// the settings found under one path of the settings root, with the units of angles, directions and
// distances (degrees in degrees-minutes-seconds, and feet, until set).
namespace Autodesk.Civil.Settings
{
    public class SettingsAmbient
    {
        /// <summary>
        /// These unit and format values live only in this object's fields and are never written to
        /// the drawing, whereas the host stores its ambient settings in the drawing.
        /// </summary>
        private AngleUnitType angleUnit = AngleUnitType.Degree, directionUnit = AngleUnitType.Degree;
        private AngleFormatType angleFormat = AngleFormatType.DegreesMinutesSeconds, directionFormat = AngleFormatType.DegreesMinutesSeconds;
        private LinearUnitType distanceUnit = LinearUnitType.Foot;

        protected internal SettingsAmbient(SettingsRoot root, string path)
        {
            Root = root;
            Path = path;
        }

        internal SettingsRoot Root { get; }
        internal string Path { get; }

        public SettingsAngle Angle => new SettingsAngle(
            new Property<AngleUnitType>(() => angleUnit, v => angleUnit = v),
            new Property<AngleFormatType>(() => angleFormat, v => angleFormat = v));

        public SettingsAngle Direction => new SettingsAngle(
            new Property<AngleUnitType>(() => directionUnit, v => directionUnit = v),
            new Property<AngleFormatType>(() => directionFormat, v => directionFormat = v));

        public SettingsDistance Distance => new SettingsDistance(
            new Property<LinearUnitType>(() => distanceUnit, v => distanceUnit = v));

        public class SettingsAngle
        {
            internal SettingsAngle(Property<AngleUnitType> unit, Property<AngleFormatType> format)
            {
                Unit = unit;
                Format = format;
            }

            public Property<AngleUnitType> Unit { get; }
            public Property<AngleFormatType> Format { get; }
        }

        public class SettingsDistance
        {
            internal SettingsDistance(Property<LinearUnitType> unit) { Unit = unit; }

            public Property<LinearUnitType> Unit { get; }
        }
    }
}
