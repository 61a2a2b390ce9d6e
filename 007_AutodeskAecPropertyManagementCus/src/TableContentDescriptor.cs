using System;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	///<summary>
	/// A complex structure to hold all relevant information for a single table cell
	///</summary>
	public class TableContentDescriptorValue
	{
		///<summary>
		/// The AutoCAD table contents represented
		///</summary>
		protected Table m_Table;
	
		///<summary>
		/// Constructor
		/// <param name="obj">The table to be represented</param>
		///</summary>
		public TableContentDescriptorValue(object obj)
		{
            // Matching is on the exact runtime type, so an instance of a type derived from Table
            // is not accepted here. A null obj fails earlier, at GetType, with a
            // NullReferenceException.
            if (obj.GetType() == typeof(Table))
                m_Table = (Table)obj;

            // Any input other than a Table leaves m_Table unset and ends in InvalidCastException,
            // so a constructed value always holds a table.
            if (null == m_Table)
                throw new InvalidCastException();
		}

		///<summary>
		/// Public access
		/// </summary>
		public Table Table
		{
			get
			{
				return m_Table;
			}
		}

		/// Equivalence testing:
		
		public static bool operator == (TableContentDescriptorValue x, TableContentDescriptorValue y)
		{
			// The casts to object force a reference test, so the operator does not call itself.
			// Null against null is equal, and null against a value is unequal.
			if((object)x!=null)
				return(x.Equals(y));
			return (object)y == null;
		}

		/// <summary>
		/// Mirrors operator == so that for any pair exactly one of the two operators returns true.
		/// </summary>
		public static bool operator != (TableContentDescriptorValue x, TableContentDescriptorValue y)
		{
			if((object)x!=null)
				return(!x.Equals(y));
			return (object)y != null;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Two values are equal when their tables have the same row and column counts and every
		/// cell matches on text, content count, rotation of each content, text height, the four
		/// border margins and text style settings.
		/// </summary>
		public override bool Equals (Object obj)
		{
			if(obj == null)
				return false;
            // The exact type is required, so a value of a derived type never compares equal to
            // this one.
            if (obj.GetType() != typeof(TableContentDescriptorValue))
                return false;

			TableContentDescriptorValue rhs = (TableContentDescriptorValue) obj;
			if(null == rhs.Table)
				return false;
			
			// Sizes are checked first so that the cell loop below can index the other table with
			// the same row and column bounds.
			if(0 !=
				Table.Rows.Count.CompareTo(rhs.Table.Rows.Count))
			{
				return false;
			}
			
			if(0 !=
				Table.Columns.Count.CompareTo(rhs.Table.Columns.Count))
			{
				return false;
			}
			
			for(int row = 0; row < Table.Rows.Count; row++)
			{
				for(int col = 0; col < Table.Columns.Count; col++)
				{
					// Get contents of each cell and compare strings
					//
					Cell cell = Table.Cells[row, col];
					Cell rhsCell = rhs.Table.Cells[row, col];
					
					// Text is compared with string Equals, which is ordinal and case sensitive, so
					// "A" and "a" differ.
					string cellString = cell.TextString;
					string rhsCellString = rhsCell.TextString;
										
					if(!(cellString.Equals(rhsCellString)))
					{
						return false;
					}

					if(cell.Contents.Count != rhsCell.Contents.Count)
					{
						return false;
					}

					// Contents are paired by position, so the same rotations in a different order
					// count as a difference.
					for(int index = 0; index < cell.Contents.Count; index++)
					{
						if(cell.Contents[index].Rotation != rhsCell.Contents[index].Rotation)
						{
							return false;
						}
					}
					
					//--------------------
					if(cell.TextHeight != rhsCell.TextHeight)
					{
						return false;
					}
					
					// All four margins must match; a difference on any one side makes the tables
					// unequal.
					if(cell.Borders.Top.Margin != rhsCell.Borders.Top.Margin ||
						cell.Borders.Bottom.Margin != rhsCell.Borders.Bottom.Margin ||
						cell.Borders.Left.Margin != rhsCell.Borders.Left.Margin ||
						cell.Borders.Right.Margin != rhsCell.Borders.Right.Margin)
					{
						return false;
					}

					if(cell.TextStyleId != null && rhsCell.TextStyleId != null) 
					{ 
						ObjectId textstyle = cell.TextStyleId.Value;
						ObjectId rhsTextstyle = rhsCell.TextStyleId.Value;
					
					
						// The exclusive or is true when exactly one cell has no text style, which
						// makes the cells unequal. When both have no style they still match.
						if(textstyle == ObjectId.Null ^
							rhsTextstyle == ObjectId.Null)
						{
							return false;
						}
						// |this| possibly override a normal text style, check.
						//
						if(textstyle != ObjectId.Null &&
							rhsTextstyle != ObjectId.Null)
						{
							// When both cells have a style, the styles are compared by their
							// settings rather than by id, so two different records with the same
							// settings still match.
							if(areTextStylesEquivalent(textstyle, rhsTextstyle) == false)
							{
								return false;
							}
						}
					}
					
				}
			}

			// Really looking only for the normal.
			return true;
		}

		/// Compare TextStyles.
		/// Identical comparison fails even when params seem same, so this
		/// comparison compares the settings that are defined for both.
		/// Arguably matching override and ID based table style cell
		/// settings should be identical.
		///
		private bool areTextStylesEquivalent(ObjectId textStyle1, ObjectId textStyle2)
		{
			
			// Anything that is not a text style record counts as different, and this check happens
			// before any transaction is opened.
			if(PropertyUtilities.getType(textStyle1) != typeof(TextStyleTableRecord))
				return false;
			if(PropertyUtilities.getType(textStyle2) != typeof(TextStyleTableRecord))
				return false;

			// Each id gets the transaction manager of its own database, so the two styles may come
			// from different drawings.
			TransactionManager transactionManager1 = PropertyUtilities.getTransactionManager(textStyle1);
			Transaction transaction1 = PropertyUtilities.startTransaction(transactionManager1);
			TransactionManager transactionManager2 = PropertyUtilities.getTransactionManager(textStyle2);
			Transaction transaction2 = PropertyUtilities.startTransaction(transactionManager2);

			bool result = true;

			try
			{
				TextStyleTableRecord record1 = (TextStyleTableRecord)PropertyUtilities.getObject(textStyle1, transactionManager1);
				TextStyleTableRecord record2 = (TextStyleTableRecord)PropertyUtilities.getObject(textStyle2, transactionManager2);

				// Checks run in sequence and stop at the first difference; each later check runs
				// only while result is still true.
				result = (record1.TextSize == record2.TextSize);
				if(result)
				{
					result = record1.IsVertical == record2.IsVertical;
				}
				if(result)
				{
					result = record1.XScale == record2.XScale;
				}
				if(result)
				{
					result = record1.PriorSize == record2.PriorSize;
				}

				if(result)
				{
					result = record1.FlagBits == record2.FlagBits;
				}
				if(result)
				{
					result = record1.ObliquingAngle == record2.ObliquingAngle;
				}
				if(result)
				{
					result = record1.Font == record2.Font;
				}
				if(result)
				{
					result = record1.BigFontFileName == record2.BigFontFileName;
				}
				if(result)
				{
					// The file name is compared only when both styles are shape files. Two styles
					// that are not shape files match even when their file names differ.
					result = record1.IsShapeFile == record2.IsShapeFile;
					if(result)
					{
						if(record1.IsShapeFile)
						{
							result = record1.FileName == record2.FileName;
						}
					}
				}

				// Transactions end in the reverse of the order they were started. When both ids
				// share one manager, transaction2 is nested inside transaction1 and has to end
				// first.
				PropertyUtilities.commit(transaction2);
				PropertyUtilities.commit(transaction1);
			}
			catch
			{
				// Abort keeps the same reverse order as commit, inner transaction first.
				PropertyUtilities.abort(transaction2);
				PropertyUtilities.abort(transaction1);
			}
			finally
			{
				// Disposal runs on every path, again inner transaction first.
				PropertyUtilities.dispose(transaction2);
				PropertyUtilities.dispose(transaction1);
			}
			return result;
		}
    }
    
	//
	// TableContent
	// Simple accessor for cell text.
	//
    public class TableContentDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		///<summary> 
		///
		/// Stuck with enumeration for now.  This is for ensuring localization standards
		///
		///</summary>
		private enum Constants 
		{
			/// <summary>
			/// Resource id of the display name in the common resource library. The number has to
			/// match an entry in that library.
			/// </summary>
			IDS_OPM_MTEXTCONTENTS = 57	// original "Lines"
		};

		///<summary> 
		///
		/// Standard CTOR, virtual value provider
		///
		///</summary>
		public TableContentDescriptor()
		{
			// Name is the fixed key for this property. DisplayName and Description follow the
			// localized text.
			Name = "TableContent"; // for now
			LocalizableString localizableName = 
				new LocalizableString(LocalizableString.CommonResourceDll.Common, (uint)Constants.IDS_OPM_MTEXTCONTENTS);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            // The property is compared for equality. The wrapper returned by getPropertyValue
            // defines that equality through its Equals over cell contents.
            CompareType = CompareType.CT_EQUAL_COMPARE;
			ValueProvider = this;
		}
		///<summary> 
		///
		/// Get the structure THIS
		///
		///</summary>
		public virtual object getPropertyValue(object obj)
		{
            // Objects that are not tables give null instead of a value.
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                return new TableContentDescriptorValue(obj);
            }
			return null;
		}
	}

    ///<summary>
    /// Rotation angle of the table
    ///</summary>
    public class TableRotationDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        ///<summary>
        /// Standard localization uses Resource strings
        ///</summary>
        private enum Constants
        {
            /// <summary>
            /// Resource id in the AecXBase library, not in the common library used by the other
            /// table descriptors.
            /// </summary>
            IDS_AECXBASE_OPM_ROTATION = 21572 // rotation
        };

        ///<summary>
        /// Standard CTOR
        ///</summary>
        public TableRotationDescriptor()
        {
            Name = "TableRotation";
            LocalizableString localizableName = 
                new LocalizableString(LocalizableString.CommonResourceDll.AecXBase, (uint)Constants.IDS_AECXBASE_OPM_ROTATION);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            CompareType = CompareType.CT_PLUS_ONE_HUN_EIGHTY_COMPARE;
            UnitType = BuiltinType.ANGLE;
            EditorType = 
                Enum.GetName(
                typeof(UserInterfaceEditorType),
                UserInterfaceEditorType.ANGLE_EDITORTYPE);

            ValueProvider = this;
        }

        ///<summary> 
        /// Get the value if appropriate
        /// <param name="obj">Table</param>
        /// <returns>Table angle</returns>
        ///</summary>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
	            Table table = obj as Table;
	            // The angle is measured from the X axis to the table direction about the table
	            // normal, in the range 0 to 2 pi. For example, directions (0,1,0) and (0,-1,0)
	            // yield pi/2 and 3 pi/2.
	            Vector3d dir = table.Direction;
	            Vector3d rotZero = new Vector3d(1.0, 0.0, 0.0); 
	            double rotation = rotZero.GetAngleTo(dir, table.Normal);
	            // The angle is returned as a boxed double in radians, to match the ANGLE unit
	            // type.
	            return rotation;
            }
            return null;
        }
    }

    ///<summary>
    /// Accessor for the data link into Excel spreadsheet
    ///</summary>
    public class TableDataLinkDescriptorValue
    {
        ///<summary>
        /// The table to inspect
        ///</summary>
        protected Table m_Table;
	
		///<summary>
		/// Create a CTOR required to call equality
		/// <param name="obj">Table</param>
		///</summary>
        public TableDataLinkDescriptorValue(object obj)
        {
            // Only an exact Table is accepted. Anything else leaves m_Table unset, and the next
            // check throws.
            if (obj.GetType() == typeof(Table))
                m_Table = (Table)obj;

            if (null == m_Table)
                throw new InvalidCastException();
        }

		///<summary>
		/// Simple accessor for the CTOR supplied table
		///</summary>
        public Table Table
        {
            get
            {
                return m_Table;
            }
        }

        ///<summary>
		/// Usual equivalence
		/// <param name="x">Left</param>
		/// <param name="y">Right</param>
		/// <returns>Equal/!Equal</returns>
		///</summary>
        public static bool operator ==(TableDataLinkDescriptorValue x, TableDataLinkDescriptorValue y)
        {
            if ((object)x != null)
                return (x.Equals(y));
            return (object)y == null;
        }
        ///<summary>
		/// Usual equivalence
		/// <param name="x">Left</param>
		/// <param name="y">Right</param>
		/// <returns>Equal/!Equal</returns>
		///</summary>
        public static bool operator !=(TableDataLinkDescriptorValue x, TableDataLinkDescriptorValue y)
        {
            if ((object)x != null)
                return (!x.Equals(y));
            return (object)y != null;
        }
		///<summary>
		/// Usual equivalence
		///</summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        ///<summary>
		/// Usual equivalence
		/// <param name="obj">Right</param>
		/// <returns>Equal/!Equal</returns>
		///</summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() != typeof(TableDataLinkDescriptorValue))
                return false;

            TableDataLinkDescriptorValue rhs = (TableDataLinkDescriptorValue)obj;
            if (null == rhs.Table)
                return false;

            // Both collections are disposed in the finally block, and this holds on every return
            // path, including the early returns.
            ObjectIdCollection ids = Table.GetDataLink();
            ObjectIdCollection rhsIds = rhs.Table.GetDataLink();
            try
            {
                // Two tables without any data link are equal, whatever their cells contain.
                if (ids.Count == 0 && rhsIds.Count == 0)
                {
                    return true;
                }
                // Different link counts make the tables unequal without visiting any cell.
                if(ids.Count != rhsIds.Count)
                {
	                return false;
                }
	
	            // Each cell's link is compared as an ObjectId, not by link contents. Two separate
	            // links to the same source therefore count as different.
	            for(int row = 0; row < Table.Rows.Count; row++)
	            {
		            for(int col = 0; col < Table.Columns.Count; col++)
		            {
			            //  data link may not behave unless ids.count == 2
			            ObjectId id, rhsId;
			            id = Table.Cells[row, col].DataLink;
			            rhsId = rhs.Table.Cells[row, col].DataLink;
			
			            if(id.Equals(rhsId) == false)
				            return false;
		            }
	            }
            }
            finally
            {
                // This also runs after the returns inside the try block.
                PropertyUtilities.disposeOfObject(ids);
                PropertyUtilities.disposeOfObject(rhsIds);
            }
            return true;
        }
    }

    ///<summary>
    /// Basically like a cell property table to extract the data link details for
    /// comparison.
    ///</summary>
    public class TableDataLinkDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> 
	    /// Standard CTOR
	    ///</summary>
        public TableDataLinkDescriptor()
        {
            Name = "CellDataLink"; // for now
            DisplayName = StringResourceManager.GetString("Table.CellDataLink");
            Description = DisplayName;

            CompareType = CompareType.CT_EQUAL_COMPARE;
            ValueProvider = this;
        }

	    /// <summary>Extact the object specified</summary>
	    /// <param name="obj">The table to be extracted from</param>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                return new TableDataLinkDescriptorValue(obj);
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the table break height value - the vertical amount between the title
    //  lines of the same table, happens when repeating a multi-line title
    ///</summary>
    public class TableBreakHeightDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        ///<summary> Localization options</summary>
        private enum Constants
        {
            /// <summary>
            /// Resource id of the display name in the common resource library.
            /// </summary>
            IDS_OPM_TABLEBREAKHEIGHT = 147 // Height
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakHeightDescriptor()
        {
            Name = "TableBreakHeight";
            LocalizableString localizableName = 
                new LocalizableString(LocalizableString.CommonResourceDll.Common, (uint)Constants.IDS_OPM_TABLEBREAKHEIGHT);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            UnitType = BuiltinType.CURVE;
            ValueProvider = this;
        }

	    ///<summary> Get the appropriate value</summary>
	    ///<returns>Height</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                // Only the height of the first break, index 0, is reported, so the other break
                // heights play no part in a comparison.
                return table.GetBreakHeight(0);
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the distance between table breaks
    ///</summary>
    public class TableBreakSpacingDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> Enumeration for localization standard</summary>
        private enum Constants
        {
            /// <summary>
            /// Resource id of the display name in the common resource library.
            /// </summary>
            IDS_OPM_TABLEBREAKSPACING = 319 // Spacing
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakSpacingDescriptor()
        {
            Name = "TableBreakSpacing";
            LocalizableString localizableName = 
                new LocalizableString(LocalizableString.CommonResourceDll.Common, (uint)Constants.IDS_OPM_TABLEBREAKSPACING);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            UnitType = BuiltinType.CURVE;
            ValueProvider = this;
        }
	    ///<summary> 
	    /// Extract the value
	    /// </summary>
	    /// <param name="obj">Table</param>
	    /// <returns>The gap between tables</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                // Unlike the height, spacing is a single value for the whole table.
                return table.GetBreakSpacing();
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the table break option of having repeated top labels.
    ///</summary>
    public class TableBreakOptionRepeatTopLabelsDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> Enumeration for localization standard</summary>
        private enum Constants
        {
            IDS_OPM_TABLEBREAKOPT_REPEATTOPLABELS = 709 // Repeat Top Labels 
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakOptionRepeatTopLabelsDescriptor()
        {
            Name = "TableBreakOptionRepeatToLabels";
            LocalizableString localizableName = 
                new LocalizableString(LocalizableString.CommonResourceDll.Common, 
                                        (uint)Constants.IDS_OPM_TABLEBREAKOPT_REPEATTOPLABELS);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;
            ValueProvider = this;
        }
	    ///<summary> 
	    /// Extract the value
	    /// </summary>
	    /// <param name="obj">Table</param>
	    /// <returns>True/False of the flag</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                TableBreakOptions options = table.BreakOptions;
                // True only when the RepeatTopLabels bit is set, whatever the other bits are. For
                // example, RepeatTopLabels together with AllowManualHeights still gives true.
                return ((TableBreakOptions.RepeatTopLabels ==
                        (options & TableBreakOptions.RepeatTopLabels)) ? true : false);
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the table break option of having repeated bottom labels.
    ///</summary>
    public class TableBreakOptionRepeatBottomLabelsDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> Used for the standard for localization.</summary>
        private enum Constants
        {
            IDS_OPM_TABLEBREAKOPT_REPEATBOTTOMLABELS = 144 // Include <>?
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakOptionRepeatBottomLabelsDescriptor()
        {
            Name = "TableBreakOptionRepeatBottomLabels";
            LocalizableString localizableName =
                new LocalizableString(LocalizableString.CommonResourceDll.Common,
                    (uint)Constants.IDS_OPM_TABLEBREAKOPT_REPEATBOTTOMLABELS);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            ValueProvider = this;
        }
	    ///<summary> 
	    /// Extract the value
	    /// </summary>
	    /// <param name="obj">Table</param>
	    /// <returns>True/False of the flag</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                TableBreakOptions options = table.BreakOptions;
                // Same bit test as the top labels, applied to the RepeatBottomLabels bit.
                return ((TableBreakOptions.RepeatBottomLabels ==
                        (options & TableBreakOptions.RepeatBottomLabels)) ? true : false);
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the table break option of manually positioned breaks.
    ///</summary>
    public class TableBreakOptionManualPositionDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> Constants for the localization standard</summary>
        private enum Constants
        {
            IDS_OPM_TABLEBREAKOPT_MANUALPOSITION = 713 // Manual position if breaks... 
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakOptionManualPositionDescriptor()
        {
            Name = "TableBreakOptionManualPosition";
            LocalizableString localizableName =
                new LocalizableString(LocalizableString.CommonResourceDll.Common,
                    (uint)Constants.IDS_OPM_TABLEBREAKOPT_MANUALPOSITION);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            ValueProvider = this;
        }
	    ///<summary> 
	    /// Extract the value
	    /// </summary>
	    /// <param name="obj">Table</param>
	    /// <returns>True/False of the flag</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                TableBreakOptions options = table.BreakOptions;
                // Same bit test, applied to the AllowManualPositions bit.
                return ((TableBreakOptions.AllowManualPositions ==
                        (options & TableBreakOptions.AllowManualPositions)) ? true : false);
            }
            return null;
        }
    }

    ///<summary> 
    ///
    /// Represents the table break option of having manual heights per break.
    ///</summary>
    public class TableBreakOptionManualHeightsDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
	    ///<summary> Used in the localization standard.</summary>
        private enum Constants
        {
            IDS_OPM_TABLEBREAKOPT_MANUALHEIGHTS = 146 // Individual table heights
        };

	    ///<summary>Standard CTOR</summary>
        public TableBreakOptionManualHeightsDescriptor()
        {
            Name = "TableBreakOptionManualHeights";
            LocalizableString localizableName =
                new LocalizableString(LocalizableString.CommonResourceDll.Common,
                    (uint)Constants.IDS_OPM_TABLEBREAKOPT_MANUALHEIGHTS);
            DisplayName = localizableName.LocalText;
            Description = DisplayName;

            ValueProvider = this;
        }
	    ///<summary> 
	    /// Extract the value
	    /// </summary>
	    /// <param name="obj">Table</param>
	    /// <returns>True/False of the flag</returns>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Table)))
            {
                Table table = obj as Table;
                TableBreakOptions options = table.BreakOptions;
                // Same bit test, applied to the AllowManualHeights bit.
                return ((TableBreakOptions.AllowManualHeights ==
                        (options & TableBreakOptions.AllowManualHeights)) ? true : false);
            }
            return null;
        }
    }

	#region TableProperties

	///<summary> 
	/// Combination for all non contents properties
	/// </summary> 
    public class TableProperties : _GSimpleObjectProperties<Table>
    {
        ///<summary> 
		///
		/// Used for localization.
		/// </summary> 
        internal enum Constants 
        {
            IDS_OPM_TABLE = 341 // table
        };

		///<summary> Standard CTOR </summary>
        public TableProperties() : base()
        { }
		///<summary> Standard CTOR
		/// <param name="obj">Table</param>
		/// </summary>
        public TableProperties(object obj) : base(obj){}
		///<summary> Standard CTOR
		/// <param name="obj">Table</param>
		/// <param name="parent">The parent of this property collection</param>
		/// </summary>
        public TableProperties(
            object obj,
            IObjectProperties parent) : base(obj, parent) { }

        protected override string getLocalString()
        {
            LocalizableString localizableName =
                    new LocalizableString(LocalizableString.CommonResourceDll.Common,
                                            (uint)Constants.IDS_OPM_TABLE);
            // Localized title of the table property collection.
            return localizableName.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            // Every table gets all nine descriptors. Each descriptor returns null for an object
            // that is not a table.
            m_properties.Add(new TableContentDescriptor());
            m_properties.Add(new TableRotationDescriptor());
            m_properties.Add(new TableDataLinkDescriptor());
            m_properties.Add(new TableBreakHeightDescriptor());
            m_properties.Add(new TableBreakSpacingDescriptor());
            m_properties.Add(new TableBreakOptionRepeatTopLabelsDescriptor());
            m_properties.Add(new TableBreakOptionRepeatBottomLabelsDescriptor());
            m_properties.Add(new TableBreakOptionManualPositionDescriptor());
            m_properties.Add(new TableBreakOptionManualHeightsDescriptor());
        }
    };

	#endregion TableProperties

	#region PolygonMeshProperties

	///<summary> A descriptor for accessing the vertices of a polygon mesh
	/// </summary>
	public abstract class PolygonMeshDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		///<summary> Get the value.  Actually not implemented.
		///<param name="acadPolygonMesh">The polygon mesh object</param>
		///<returns>Return value in descendent</returns>
		///</summary>
		protected abstract object getValue(PolygonMesh acadPolygonMesh);

        /// <summary> Standard CTOR </summary>
        public PolygonMeshDescriptor()
        {
            // Subclasses only supply getValue; the base class acts as value provider for all of
            // them.
            ValueProvider = this;
        }

		///<summary> Extract the value
		/// <param name="obj">The polygon mesh required</param>
		/// <returns>Return value in descendent</returns>
		///</summary>
		public virtual object getPropertyValue(object obj)
		{
            // getValue is reached only after the derivation check, so the as-cast below yields the
            // mesh rather than null.
            if (!ClassValidator.isDerivedFrom(obj, supportedClassType()))
				return null;
	
			PolygonMesh acadPolygonMesh = obj as PolygonMesh;
			return getValue(acadPolygonMesh);
		}

		/// <summary> Get the type </summary>
        public Type supportedClassType()
        {
            return typeof(PolygonMesh);
        }
    }

	///<summary> 
	/// Enumer
	/// </summary> 
    public class PolygonMeshProperties : _GSimpleObjectProperties<PolygonMesh>
    {
		///<summary> Standard description </summary>
        internal enum Constants 
        {
            IDS_OPM_POLYGONMESH_NAME = 305
        };

		///<summary> 
		///	Standard CTOR
		///</summary> 
        public PolygonMeshProperties() : base()
        { }
		///<summary> 
		/// Standard CTOR
		/// <param name="obj">The poly mesh</param>
		///</summary> 
        public PolygonMeshProperties(object obj):base(obj){}
		///<summary> Stnadard CTOR
		/// <param name="obj">The poly mesh</param>
		/// <param name="parent">The parent a property collection</param>
		///</summary> 
        public PolygonMeshProperties(
            object obj,
            IObjectProperties parent): base(obj, parent) { }
		
		///<summary> Standard description </summary>
        protected override string getLocalString()
        {
            LocalizableString localizableName =
                    new LocalizableString(LocalizableString.CommonResourceDll.Common,
                                            (uint)Constants.IDS_OPM_POLYGONMESH_NAME);
            return localizableName.LocalText;
        }

		///<summary> Fill with a property descriptor </summary>
        protected override void addPropertyDescriptors()
        {
            // A single enumerated property lists the mesh vertices under the key "Vertices".
            m_properties.Add(new _GEnumVerticesPropertyDescriptor<PolygonMesh, PolygonMeshVertex>("Vertices", new LocalizableString(StringResourceManager.Vertices)));
        }
    };

	#endregion PolygonMeshProperties

	#region PolygonMeshPropertyProvider

	///<summary>
	/// A property provider for access to polys
	///</summary>
	public class PolygonMeshPropertyProvider : _GSimplePropertyProvider<PolygonMeshProperties, 
																		PolygonMesh>
	{
		///<summary> Standard description </summary>
		protected override string getLocalString()
        {
            // Reuses the resource id from PolygonMeshProperties, so the provider and the property
            // collection show the same title.
            LocalizableString localizableName =
                    new LocalizableString(LocalizableString.CommonResourceDll.Common,
                                            (uint)PolygonMeshProperties.Constants.IDS_OPM_POLYGONMESH_NAME);
            return localizableName.LocalText;
        }

		///<summary> Standard CTOR
		/// <param name="obj1">The poly</param>
		///</summary> 
        public PolygonMeshPropertyProvider(
            object obj1,
            object obj2,
            IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider) { }
		///<summary> Standard CTOR </summary>
        public PolygonMeshPropertyProvider() : base() { }
    }
	#endregion PolygonMeshPropertyProvider

	#region PolygonMeshPropertyProviderFactory

	///<summary>
	/// A factory to create poly mesh properties
	///</summary>
	public class PolygonMeshPropertyProviderFactory : 
        _GPropertyProviderFactory<PolygonMeshPropertyProvider, PolygonMesh>
    {
		///<summary> 
		/// Create a property factory
		///</summary> 
        public PolygonMeshPropertyProviderFactory() : 
            base(PropertyCollectionBehaviorType.PCBT_COMPOUND)
        { }
    }
	#endregion PolygonMeshPropertyProviderFactory

}
