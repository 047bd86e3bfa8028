using System.Collections.Generic;

namespace NORDEMEX.Controls.SL
{
	/// <summary>
	/// The tags shown by a VizTag, under one root container. Changes made through it are
	/// announced with OnNotification so a renderer can follow them.
	/// </summary>
	public class VizCanvas
	{
		public delegate void NotificationDelegate(VizCanvas canvas, VizNotification notification);

		public event NotificationDelegate OnNotification;

		public VizContainer Container { get; } = new VizContainer();

		public void Add(VizContainer container, VizElement element)
		{
			Change(container, element, VizNotification.Types.ItemAdded, list => list.Add(element));
		}

		public void Remove(VizContainer container, VizElement element)
		{
			Change(container, element, VizNotification.Types.ItemRemoved, list => list.Remove(element));
		}

		void Change(VizContainer container, VizElement element, VizNotification.Types type, System.Action<List<VizElement>> change)
		{
			var list = new List<VizElement>(container.Elements);
			change(list);
			int index = type == VizNotification.Types.ItemAdded ? list.Count - 1 : System.Array.IndexOf(container.Elements, element);
			container.Elements = list.ToArray();
			var eh = OnNotification;
			if (eh != null)
			{
				eh(this, new VizNotification(type, container, element, index));
			}
		}
	}
}
