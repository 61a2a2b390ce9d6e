/*
 * Wraps a primitive number, bool, string or enum value so that it can be compared and printed as
 * text, and rejects other types when asked for that text.
 */
using System;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class StringLikeProperty : ObjectProps
    {
        #region ctor
        public StringLikeProperty(object obj)
            :base(obj)
        {
        }
        #endregion ctor

        #region static function
        /// <summary>
        /// Accepts bool, every integer width, float, double, decimal, string and any enum. Other
        /// type codes, such as Char or DateTime, return false unless the type is an enum.
        /// </summary>
        internal static bool IsStringLike(Type type)
        {
            TypeCode typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.String:
                    {
                        return true;
                    }
                default:
                    {
                        if (type.IsEnum)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
            }
        }
        #endregion static function

        #region Override methods in ObjectProps
        public override string ToString()
        {
            // A null value prints as an empty string, so two null values compare as the same text.
            if (TheObject == null)
            {
                return "";
            }

            if (IsStringLike(TheObject.GetType()))
            {
                return TheObject.ToString();
            }
            else
            {
                // Values of any other type throw instead of printing, so such a wrapper fails in
                // Compare, GetBriefString and DumpXmlNodes.
                throw new NotImplementedException("The type " + TheObject.GetType().ToString() + "is not implemented to be wrapped as GetPropertyBase");
            }
        }
        public override string GetBriefString()
        {
            // Example: Name "Height" with value 5 gives "Height = 5;". With the default empty
            // Name, the same value gives " = 5;".
            return (Name + " = " + ToString() + ";");
        }
        #endregion
    }
}
