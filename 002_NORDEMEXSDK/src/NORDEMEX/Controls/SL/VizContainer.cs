namespace NORDEMEX.Controls.SL
{
	/// <summary>
	/// A tag holding other tags; collapsed, it shows only its title bar.
	/// </summary>
	public class VizContainer : VizElement
	{
		bool isCollapsed;

		public VizElement[] Elements { get; set; } = new VizElement[0];

		public bool IsCollapsed
		{
			get { return isCollapsed; }
			set
			{
				if (isCollapsed != value)
				{
					isCollapsed = value;
					OnPropertyChanged();
				}
			}
		}
	}
}
