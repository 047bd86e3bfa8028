using System;
using System.Linq;

namespace NORDEMEX.Controls.SL
{
	/// <summary>
	/// A path is the list of child indexes from the root container down to an element, e.g.
	/// [2, 0] is the first element of the root's third element.
	/// </summary>
	public static class VizTagUtils
	{
		/// <summary>
		/// Null when the element is not among the elements or their containers.
		/// </summary>
		public static int[] GetPathFromElement(VizElement element, VizElement[] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				if (elements[i] == element)
					return new[] { i };
				var container = elements[i] as VizContainer;
				var subPath = container != null && container.Elements != null ? GetPathFromElement(element, container.Elements) : null;
				if (subPath != null)
					return new[] { i }.Concat(subPath).ToArray();
			}
			return null;
		}

		public static VizElement GetElementFromPath(int[] path, VizElement[] elements)
		{
			VizElement element = null;
			foreach (int i in path)
			{
				element = elements[i];
				elements = (element as VizContainer)?.Elements;
			}
			return element;
		}

		/// <summary>
		/// Follows the path through the controls; getChild is given null for the root.
		/// </summary>
		public static TControl GetControlFromPath<TControl, TContainer>(int[] path, Func<TContainer, int, TControl> getChild)
			where TControl : class
			where TContainer : class, TControl
		{
			TControl control = null;
			foreach (int i in path)
			{
				control = getChild(control as TContainer, i);
			}
			return control;
		}

		/// <summary>
		/// Searches the control tree from the root (container null); null when not found.
		/// </summary>
		public static int[] GetPathFromControl<TControl, TContainer>(TControl control, Func<TContainer, int> childCount, Func<TContainer, int, TControl> getChild)
			where TControl : class
			where TContainer : class, TControl
		{
			return FindPath(control, null, childCount, getChild);
		}

		static int[] FindPath<TControl, TContainer>(TControl control, TContainer container, Func<TContainer, int> childCount, Func<TContainer, int, TControl> getChild)
			where TControl : class
			where TContainer : class, TControl
		{
			for (int i = 0; i < childCount(container); i++)
			{
				var child = getChild(container, i);
				if (child == control)
					return new[] { i };
				var childContainer = child as TContainer;
				var subPath = childContainer != null ? FindPath(control, childContainer, childCount, getChild) : null;
				if (subPath != null)
					return new[] { i }.Concat(subPath).ToArray();
			}
			return null;
		}
	}
}
