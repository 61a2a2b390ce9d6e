using System;

using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.MvBlockRef
{
	/// <summary>
	/// Holds copies of one view instance of a multi-view block reference: the name of the block it
	/// shows and that block's offset and rotation.
	/// </summary>
	public class ViewInstance
	{
		protected string	m_viewBlockName;
		protected Vector3d	m_offset;
		protected double	m_rotation;

		public ViewInstance(){}

		public ViewInstance (MultiViewBlockViewInstance inst)
		{
			// A view block that can't be read leaves the name null.
			m_viewBlockName = PropertyUtilities.getStyleName (inst.ViewId);
			m_offset = inst.Offset;
			m_rotation = inst.Rotation;
		}

		public string ViewBlockName { get { return m_viewBlockName; } }
		public Vector3d Offset { get { return m_offset; } }
		public double Rotation { get { return m_rotation; } }
	}///ViewInstance

	public class ViewInstanceCollection : System.Collections.Generic.List<ViewInstance>
	{
		public ViewInstanceCollection(){}
	}///ViewInstanceCollection
}
