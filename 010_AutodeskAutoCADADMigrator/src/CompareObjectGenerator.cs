/*
 * Chooses the comparer for a pair of property wrappers by their class. StringLikeProperty,
 * ListProperty and CollectionProperty each get their own comparer, and anything else must be a
 * CustomizationProperty. The checks run in that order, so a wrapper class derived from one of
 * these takes the first branch that matches.
 */
using System;
using Autodesk.AutoCAD.Customization;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CompareObjectGenerator
    {
        public static ICompare GetCompareObject(ObjectProps baseProps, ObjectProps refProps)
        {
            // Both wrappers must be of exactly the same runtime class. A mismatch is treated as a
            // programming error and throws InvalidProgramException.
            if (baseProps.GetType() != refProps.GetType())
            {
                throw new InvalidProgramException("Use same properties to compare!");
            }
            //if two is the same type
            if (baseProps is StringLikeProperty)
            {
                StringLikeProperty baseSLProps = baseProps as StringLikeProperty;
                StringLikeProperty refSLProps = refProps as StringLikeProperty;
                return new StringLikeCompare(baseSLProps, refSLProps);
            }

            if (baseProps is ListProperty)
            {
                ListProperty baseProp = baseProps as ListProperty;
                ListProperty refProp = refProps as ListProperty;
                return new ListObjectsCompare(baseProp, refProp);
            }

            if (baseProps is CollectionProperty)
            {
                CollectionProperty baseArray = baseProps as CollectionProperty;
                CollectionProperty refArray = refProps as CollectionProperty;
                return new CollectionObjectsCompare(baseArray, refArray);
            }
            
            CustomizationProperty baseCosProps = baseProps as CustomizationProperty;
            CustomizationProperty refCosProps = refProps as CustomizationProperty;
            // Because both classes were checked equal, the two casts either both succeed or both
            // fail, so testing for both null covers every failing case.
            if (baseCosProps == null && refCosProps == null)
            {
                throw new InvalidProgramException("Not Customization Property!");
            }

            return new CustomizationCompare(baseCosProps, refCosProps);
        }
    }
}
