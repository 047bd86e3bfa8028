using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORDEMEX.Controls.SL
{
	public class VizTransformation
	{
		public double AngleDeg { get; set; }
	}

	/// <summary>
	/// One tag of a VizCanvas: its frame in the canvas and its rotation.
	/// </summary>
	public abstract class VizElement : INotifyPropertyChanged
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public VizTransformation Transformation { get; } = new VizTransformation();

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			var eh = PropertyChanged;
			if (eh != null)
			{
				eh(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
