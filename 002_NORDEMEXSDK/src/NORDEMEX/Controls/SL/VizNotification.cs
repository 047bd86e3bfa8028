namespace NORDEMEX.Controls.SL
{
	/// <summary>
	/// A change of one container's elements; Index is the element's place before the change
	/// (for ItemAdded, its place after it).
	/// </summary>
	public class VizNotification
	{
		public enum Types { ItemAdded, ItemRemoved, BroughtToFront, SentToBack }

		public VizNotification(Types type, VizContainer container, VizElement element, int index)
		{
			Type = type;
			Container = container;
			Element = element;
			Index = index;
		}

		public Types Type { get; }
		public VizContainer Container { get; }
		public VizElement Element { get; }
		public int Index { get; }
	}
}
