/*
 * Describes an arbitrary object through reflection, using the public instance fields and
 * properties declared on its own type. GetNameValuePairs walks those members, skips ignorable
 * ones, reads each value and wraps it through ObjectPropsGenerator. That can produce another
 * CustomizationProperty, so nested objects are described in turn. GetBriefString walks the same
 * members and joins each name with its value text into one string. Whether a member is ignored is
 * decided once per MemberInfo and kept in a static dictionary shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Aec = Autodesk.AutoCAD.Customization;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CustomizationProperty : ObjectProps
    {
        #region ctor
        public CustomizationProperty(object obj)
            :base(obj)
        {
        }
        #endregion ctor

        #region static methods for ignorable members
        /// <summary>
        /// Keyed by MemberInfo alone. Members always come from the object's own declared type, so
        /// the objectType that goes with a given member is the same each time it is seen.
        /// </summary>
        private static Dictionary<MemberInfo, bool> s_ignorable = new Dictionary<MemberInfo, bool>();
        private static bool isXmlIgnorable(MemberInfo memberInfo)
        {
            return memberInfo.IsDefined(typeof(XmlIgnoreAttribute), false);
        }
        /// <summary>
        /// The name check is case-insensitive. parent, smallimagebitmap, largeimagebitmap and
        /// partialcuifiles are skipped on every type, while cuifilename and cuifilebasename are
        /// skipped only on CustomizationSection.
        /// </summary>
        private static bool isMemberNameIgnorable(MemberInfo memberInfo, Type objectType)
        {
            string memberName = memberInfo.Name.ToLower();

            if (memberName.Equals("parent"))
            {
                return true;
            }
            // all the members of CustomizationSection
            if ( memberName.Equals("cuifilename") || memberName.Equals("cuifilebasename") )
            {
                if (objectType == typeof(Aec.CustomizationSection))
                {
                    return true;
                }
            }
            if (memberName.Equals("smallimagebitmap"))
            {
                return true;
            }
            if (memberName.Equals("largeimagebitmap"))
            {
                return true;
            }
            if (memberName.Equals("partialcuifiles"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// A member marked with XmlIgnoreAttribute is ignored without the name check. The answer is
        /// stored, so these checks run once per member.
        /// </summary>
        private static bool isIgnorable(MemberInfo memberInfo, Type objectType)
        {
            bool ignorable = false;
            if (s_ignorable.TryGetValue(memberInfo, out ignorable))
            {
                return ignorable;
            }
            if ( isXmlIgnorable(memberInfo) )
            {
                ignorable = true;
            }
            else
            {
                ignorable = isMemberNameIgnorable(memberInfo, objectType);
            }
            s_ignorable.Add(memberInfo, ignorable);
            return ignorable;
        }
        /// <summary>
        /// Reads the value through a getter that DynamicMethodCompiler builds for the owner's
        /// runtime type. Any exception while building or calling it gives null, so to callers a
        /// failing getter looks the same as a null value.
        /// </summary>
        private static object getPropertyOrFieldValue(object owner, MemberInfo memberInfo)
        {
            object value = null;
            if (memberInfo is FieldInfo)
            {
                FieldInfo fieldInfo = memberInfo as FieldInfo;
                Type fieldType = fieldInfo.FieldType;

                try
                {
                    GetHandler get = DynamicMethodCompiler.CreateGetHandler(owner.GetType(), fieldInfo);
                    value = get(owner);
                }
                catch
                {
                    value = null;
                }
            }
            else if (memberInfo is PropertyInfo)
            {
                PropertyInfo propertyInfo = memberInfo as PropertyInfo;
                Type propertyType = propertyInfo.PropertyType;
                {            
                    try
                    {
                        GetHandler get = DynamicMethodCompiler.CreateGetHandler(owner.GetType(), propertyInfo);
                        value = get(owner);
                    }
                    catch
                    {
                        value = null;
                    }
                }
            }

            return value;
        }

        #endregion

        /// <summary>
        /// Returns an empty list when there is no object. The wrapper kind is chosen from the
        /// member's declared type, not from the runtime type of its value, and the wrapper's Name
        /// is set to the member name.
        /// </summary>
        internal virtual List<PropertyValuePair> GetNameValuePairs()
        {
            List<PropertyValuePair> pairsList = new List<PropertyValuePair>();

            if (TheObject == null)
            {
                return pairsList;
            }

            List<MemberInfo> memberInfoList = getMembersInfo();

            Type objectType = TheObject.GetType();
            foreach (var memberInfo in memberInfoList)
            {
                if (isIgnorable(memberInfo, objectType))
                {
                    continue;
                }
                
                object propValue = null;
                Type propType = null;
                if (memberInfo is FieldInfo)
                {
                    FieldInfo fieldInfo = memberInfo as FieldInfo;
                    propType = fieldInfo.FieldType;
                }
                else if (memberInfo is PropertyInfo)
                {
                    PropertyInfo propertyInfo = memberInfo as PropertyInfo;
                    propType = propertyInfo.PropertyType;
                }
                
                {
                    propValue = getPropertyOrFieldValue(TheObject, memberInfo);
                }

                ObjectProps op = ObjectPropsGenerator.GetObjectProps(propType, propValue);
                if (op != null)
                {
                    op.Name = memberInfo.Name;
                    pairsList.Add(new PropertyValuePair(memberInfo, op));
                }
            }

            return pairsList;
        }

        /// <summary>
        /// Properties come before fields in the result. DeclaredOnly leaves out inherited members,
        /// so members defined on base classes are not described.
        /// </summary>
        private List<MemberInfo> getMembersInfo()
        {
            PropertyInfo[] pis = TheObject.GetType().GetProperties(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                // Don't support private fields!
                FieldInfo[] fis = TheObject.GetType().GetFields(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);


            List<MemberInfo> memberInfoList = new List<MemberInfo>();
            memberInfoList.AddRange(pis);
            memberInfoList.AddRange(fis);

            return memberInfoList;
        }

        /// <summary>
        /// Reads a member by name through InvokeMember, using GetProperty or GetField according to
        /// the flag. Any exception, including one for a missing member, yields null.
        /// </summary>
        private static object getMemberValue(object owner, string propertyName, bool getProperty)
        {
            object value = null;
            BindingFlags bindingFlag = (getProperty == true) ? BindingFlags.GetProperty : BindingFlags.GetField;

            try
            {
                value = owner.GetType().InvokeMember(propertyName,
                                            BindingFlags.Instance | BindingFlags.Public | bindingFlag | BindingFlags.DeclaredOnly,
                                            Type.DefaultBinder,
                                            owner,
                                            null);
            }
            catch (Exception)
            {
                value = null;
            }
            return value;
        }

        #region Override methods in ObjectProps
        /// <summary>
        /// Getting a string represents all the Public Non-Static fields and properties in the object
        /// </summary>
        /// <returns>A string represents all the fields and properties in the object</returns>
        public override string GetBriefString()
        {
            if (TheObject == null)
            {
                // Uppercase "NULL" here, while the list and collection wrappers return lowercase
                // "null".
                return "NULL";
            }

            string text = "";
            
            List<MemberInfo> memberInfoList = getMembersInfo();

            Type objectType = TheObject.GetType();
            foreach (var memberInfo in memberInfoList)
            {
                if (isIgnorable(memberInfo, objectType))
                {
                    continue;
                }

                object value = getPropertyOrFieldValue(TheObject, memberInfo);

                string strValue = "";
                // Only string-like values are printed. A null or non-string-like value prints as
                // empty, so member X gives "X = ;". Entries run together in property-then-field
                // order with only the semicolon between them.
                if ( (value != null) )
                {
                    if (StringLikeProperty.IsStringLike(value.GetType()))
                    {
                        strValue = value.ToString();
                    }
                }

                text += memberInfo.Name + " = " + strValue + ";";
            }

            return text;
        }
        #endregion
    }
}
