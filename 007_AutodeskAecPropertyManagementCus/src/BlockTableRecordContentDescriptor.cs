/*
 * Lets the property comparison compare two block table records by their contents rather than by
 * identity. BlockTableRecordContentDescriptor's getPropertyValue wraps a block table record in a
 * BlockTableRecordContentDescriptorValue. That value's Equals walks both records' entity ids in
 * step, asks the PropertyProviderManager for a provider for each pair, and checks that the pair's
 * properties are equivalent. The equality operators route through Equals, and the two enumerators
 * used for the walk are released through disposeOfIterators afterwards.
 */
using System;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public partial class BlockTableRecordContentDescriptorValue
    {
        protected Autodesk.AutoCAD.DatabaseServices.BlockTableRecord m_blockTableRecord;
        /// <summary>
        /// Accepts null, which leaves m_blockTableRecord null, so the value equals only another
        /// empty value; any other object that is not a BlockTableRecord raises
        /// InvalidCastException.
        /// </summary>
        public BlockTableRecordContentDescriptorValue( object obj )
        {
            if( obj is Autodesk.AutoCAD.DatabaseServices.BlockTableRecord )
            {
                m_blockTableRecord = obj as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
            }
            if( null != obj && null == m_blockTableRecord )
            {
                throw new System.InvalidCastException();
            }
        }

        public Autodesk.AutoCAD.DatabaseServices.BlockTableRecord BlockTableRecord { get { return m_blockTableRecord; } }

        /// <summary>
        /// Both operands are cast to object before the null tests so the test does not call this
        /// operator again and recurse; a null left side equals only a null right side.
        /// </summary>
        public static bool operator ==( BlockTableRecordContentDescriptorValue btr, BlockTableRecordContentDescriptorValue other)
        {
            if (null != (object)btr)
                return btr.Equals(other);
            else
                return (null == (object)other);
        }
        public static bool operator !=( BlockTableRecordContentDescriptorValue btr, BlockTableRecordContentDescriptorValue other)
        {
            if (null != (object)btr)
                return !btr.Equals(other);
            else
                return (null != (object)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two values holding no record are equal, one empty and one filled are not, and only when
        /// both hold a record are their contents walked. For example, entities A,B,C against A',B'
        /// compare A with A' and B with B', then enum1 yields C while enum2 is exhausted, so the
        /// result is false; with the counts reversed, the check after the loop catches the extra
        /// entity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj) return false;
            if (!(obj is BlockTableRecordContentDescriptorValue)) return false;
            BlockTableRecordContentDescriptorValue other = obj as BlockTableRecordContentDescriptorValue;
            //if the specified to compare is null, then we must be null ourselves
            if( null == other.BlockTableRecord )
            {
                return null == BlockTableRecord;
            }
            //if we're null, then - already know that the specified isn't null - return false
            if( null == BlockTableRecord )
            {
                return false;
            }
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator enum1 = null;
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator enum2 = null;
            // When getIterators reports failure, the records are treated as different without
            // walking them.
            if( false == getIterators( BlockTableRecord, other.BlockTableRecord, out enum1, out enum2 ) )
            {
                return false;
            }

            bool areEquivalent = true;
            Autodesk.AutoCAD.DatabaseServices.ObjectId currentThis = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            Autodesk.AutoCAD.DatabaseServices.ObjectId currentOther = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            PropertyProviderManager mgr = PropertyProviderManager.getInstance();
            // The loop stops at the first pair whose properties differ, so later entities are not
            // compared.
            while( areEquivalent && enum1.MoveNext() )
            {
                currentThis = enum1.Current;
                if( enum2.MoveNext() )
                {
                    currentOther = enum2.Current;
                    // A missing manager or provider leaves areEquivalent unchanged, so that pair counts
                    // as matching.
                    if( null != mgr )
                    {
                        IPropertyProvider provider = mgr.createProvider( currentThis, currentOther, BlockTableRecord.Name, string.Empty, null );
                        if( null != provider )
                        {
                            areEquivalent = PropertyUtilities.exceptionlessArePropertiesEquivalent( provider );
                        }
                    }
                }
                else
                {
                    areEquivalent = false;
                }
            }
            // enum1 is exhausted here; if enum2 still yields an entity, the other record is longer
            // and the contents differ.
            if( areEquivalent && enum2.MoveNext() )
            {
                areEquivalent = false;
            }

            disposeOfIterators( enum1, enum2 );

            return areEquivalent;
        }

        private void disposeOfIterators( Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator iter1, Autodesk.AutoCAD.DatabaseServices.BlockTableRecordEnumerator iter2 )
        {
            PropertyUtilities.disposeOfObject( iter1 );
            PropertyUtilities.disposeOfObject( iter2 );
        }
    }

    public class BlockTableRecordContentDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        private enum Constants : int
        {
            IDS_OPM_MTEXTCONTENTS = 57
        }

        public BlockTableRecordContentDescriptor()
        {
            Name = "BlockTableRecordContent";
            LocalizableString localStr = new LocalizableString( LocalizableString.CommonResourceDll.APMW, (int)Constants.IDS_OPM_MTEXTCONTENTS );
            DisplayName = localStr.LocalText;
            Description = DisplayName;
            this.CompareType = CompareType.Iterable;
            this.ValueProvider = this;
        }

        /// <summary>
        /// Objects not derived from BlockTableRecord give null; a record is wrapped so that
        /// comparing two results uses the content-based Equals above.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if( ClassValidator.isDerivedFrom( obj, typeof(Autodesk.AutoCAD.DatabaseServices.BlockTableRecord) ) )
            {
                return new BlockTableRecordContentDescriptorValue(obj);
            }
            return null;
        }
    }
}
