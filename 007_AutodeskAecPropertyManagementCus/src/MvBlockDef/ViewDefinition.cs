using System;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.MvBlockDef
{
	/// <summary>
	/// Holds a copy of one view definition of a display representation: the name of its view block.
	/// </summary>
	public class ViewDefinition
	{
		protected string	m_viewBlockName;

		public ViewDefinition(){}

		public ViewDefinition (MultiViewBlockViewDefinition def)
		{
			// A view block that can't be read leaves the name null.
			m_viewBlockName = PropertyUtilities.getStyleName (def.ViewBlockId);
		}

		public string ViewBlockName { get { return m_viewBlockName; } }
	}///ViewDefinition

	public class ViewDefinitionCollection : System.Collections.Generic.List<ViewDefinition>
	{
		public ViewDefinitionCollection(){}
	}///ViewDefinitionCollection
}
