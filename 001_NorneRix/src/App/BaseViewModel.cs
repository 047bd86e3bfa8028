using System.ComponentModel;

namespace NorneRix.App
{
	/// <summary>
	/// Base of the App view models: raises PropertyChanged for the bindings.
	/// </summary>
	public class BaseViewModel : INotifyPropertyChanged
	{
		public BaseViewModel()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
