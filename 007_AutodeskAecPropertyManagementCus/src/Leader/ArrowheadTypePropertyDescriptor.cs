namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.Leader
{
	/// <summary>
	/// Property descriptor for a leader's arrowhead type.
	/// 
	/// <para>
	/// The value is returned as an ArrowheadType enumeration value.
	/// </para>
	/// </summary>
	public class ArrowheadTypePropertyDescriptor : AcadLeaderCOMPropertyDescriptor
	{
		private enum Constants
		{
			IDS_OPM_ARROW				= 317,
		}
		/// <summary>
		/// The name comes from sys16 resource 317. The value is read as a byte and shown in an enum
		/// picker list.
		/// </summary>
		public ArrowheadTypePropertyDescriptor() 
			: base(
			"ArrowheadType",
			new LocalizableString(LocalizableString.CommonResourceDll.sys16,(uint)Constants.IDS_OPM_ARROW),
			BuiltinType.BYTE,
			UserInterfaceEditorType.EnumPickerList
		)
		{}
        public ArrowheadTypePropertyDescriptor(string property,LocalizableString locName)
			: base(
            property,
			locName,
			BuiltinType.BYTE,
			UserInterfaceEditorType.EnumPickerList
		)
		{}
		#region Overrides
		/// <summary>
		/// Return the arrowhead type entity value in a ArrowheadType enumeration format.
		/// </summary>
		/// <param name="obj">The leader entity.</param>
		/// <returns>The enumeration of the arrowhead type in that leader entity.</returns>
        public override object getPropertyValue(object obj)
        {
            // The cast unboxes. A null from base throws NullReferenceException, and a boxed type
            // the enum cannot unbox from throws InvalidCastException.
            return (ArrowheadType)base.getPropertyValue(obj);
        }
		#endregion
	}
}
