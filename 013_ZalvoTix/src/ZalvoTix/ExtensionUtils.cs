/*
 * Enum helpers: GetDescription returns a member's DescriptionAttribute text or, lacking one, its
 * name, and Desc2DriveType reverses that lookup for DriveType.
 */
using System;

namespace ZalvoTix
{
    public static class ExtensionUtils
    {
        /// <summary>
        /// The struct constraint also admits non-enum structs, hence the runtime check. A value
        /// with no single member name, such as a flags combination, finds no member and falls back
        /// to ToString.
        /// </summary>
        public static string GetDescription<T>(this T enumerationValue)
            where T : struct
        {
            var type = enumerationValue.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", "enumerationValue");
            }

            var memberInfo = type.GetMember(enumerationValue.ToString());
            if (memberInfo != null && memberInfo.Length > 0)
            {
                var attrs = memberInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
                }
            }

            return enumerationValue.ToString();
        }

        /// <summary>
        /// Exact, case-sensitive comparison; the first matching value is returned, and Undefined is
        /// the result when none match.
        /// </summary>
        public static DriveType Desc2DriveType(string description)
        {
            foreach (DriveType driveType in Enum.GetValues(typeof(DriveType)))
            {
                if (GetDescription(driveType).Equals(description))
                    return driveType;
            }
            return DriveType.Undefined;
        }
    }
}
