/*
 * A list of applied points whose Contains matches on position equal under IsEqualTo's default
 * tolerance and on exactly equal offset, rather than on object reference.
 */
using System.Collections.Generic;

namespace Autodesk.Aecc.Trimble.Import
{
    public class AppliedPointList : List<AppliedPoint>
    {
        public bool Contains(object item)
        {
            AppliedPoint toTest = item as AppliedPoint;

            foreach (AppliedPoint point in this)
            {
                if (point.Point.IsEqualTo(toTest.Point) && point.Offset == toTest.Offset)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
