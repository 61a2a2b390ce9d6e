/*
 * Base for data objects that tell bound views which property changed, by name.
 */
using System.ComponentModel;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected NotifyPropertyChangedBase()
		{
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null call.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
