// Stands in for the renderer part of Xamarin.Forms.Platform.Android.Platform: as the Android
// platform does, each view on screen (inside the pages shown, the views of list and table cells
// included; a page inside another shows as a page of its own) gets the renderer registered for its
// type (the Forms Registrar, whatever assembly registered it), made with the activity and handed
// the view, when it comes on screen: before its page appears, or as it is added to a page on
// screen (the page's DescendantAdded; a list's rows once its items have changed). The renderer is
// disposed when its view leaves the screen (its page leaves, it is removed). A view with no
// registered renderer gets a DefaultRenderer; as Android's packager does, a renderer's native view
// goes into the renderer of the view around it, laid out at the view's bounds as they change, and a
// view with a renderer takes part in Forms layout. GetRenderer reads a view's renderer, an attached
// property of the view, as on Android.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public partial class Platform
	{
		internal static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached ("Renderer", typeof (IVisualElementRenderer), typeof (Platform), null);

		// The views on screen (with a renderer or not) and the lists among them, whose items are watched.
		HashSet<VisualElement> onScreen = new HashSet<VisualElement> ();
		List<ListView> lists = new List<ListView> ();
		bool rendering, renderAgain, rowsChanged;

		public static IVisualElementRenderer GetRenderer (VisualElement element)
		{
			return (IVisualElementRenderer) element.GetValue (RendererProperty);
		}

		// As in Xamarin.Forms, a view with a renderer takes part in layout.
		public static void SetRenderer (VisualElement element, IVisualElementRenderer value)
		{
			element.SetValue (RendererProperty, value);
			element.IsPlatformEnabled = value != null;
		}

		// Brings the renderers up to date with the views on screen: those that left lose theirs,
		// those that came get theirs, outermost first. A change made meanwhile is taken up after.
		void Render ()
		{
			if (rendering) {
				renderAgain = true;
				return;
			}
			rendering = true;
			try {
				do {
					renderAgain = false;
					var views = new List<VisualElement> ();
					var nowLists = new List<ListView> ();
					foreach (var page in shown)
						Collect (page, views, nowLists);
					foreach (var list in lists.Except (nowLists))
						Watch (list, false);
					foreach (var list in nowLists.Except (lists))
						Watch (list, true);
					lists = nowLists;
					var before = onScreen;
					onScreen = new HashSet<VisualElement> (views);
					foreach (var view in before.Where (v => !onScreen.Contains (v)))
						Unrender (view);
					foreach (var view in views.Where (v => !before.Contains (v))) {
						var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer> (view, activity) ?? new DefaultRenderer (activity);
						SetRenderer (view, renderer);
						renderer.SetElement (view);
						// As Android's packager does: in the renderer of the view around it (in its
						// page or cell), at the view's bounds, which it follows.
						var holder = view.Parent as VisualElement;
						if (holder != null && !(holder is Page) && GetRenderer (holder)?.View is global::Android.Views.ViewGroup group)
							group.AddView (renderer.View);
						view.PropertyChanged += OnBoundsChanged;
						Place (view);
					}
				} while (renderAgain);
			} finally {
				rendering = false;
			}
		}

		void Unrender (VisualElement view)
		{
			var renderer = GetRenderer (view);
			if (renderer == null)
				return;
			view.PropertyChanged -= OnBoundsChanged;
			(renderer.View.Parent as global::Android.Views.ViewGroup)?.RemoveView (renderer.View);
			SetRenderer (view, null);
			renderer.Dispose ();
		}

		void OnBoundsChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "X" || e.PropertyName == "Y" || e.PropertyName == "Width" || e.PropertyName == "Height")
				Place ((VisualElement) sender);
		}

		// The renderer's native view at the view's bounds in pixels (in its page or cell, or in the
		// renderer holding it), then the renderers inside it at theirs.
		void Place (VisualElement view)
		{
			var native = GetRenderer (view)?.View;
			if (native == null || view.Width < 0 || view.Height < 0)
				return;
			var density = activity.Resources.DisplayMetrics.Density;
			native.Layout ((int) (view.X * density), (int) (view.Y * density), (int) ((view.X + view.Width) * density), (int) ((view.Y + view.Height) * density));
			for (int i = 0; native is global::Android.Views.ViewGroup group && i < group.ChildCount; i++)
				if (group.GetChildAt (i) is IVisualElementRenderer inside)
					Place (inside.Element);
		}

		// The views inside the element that show with it, in screen order.
		static void Collect (Element element, List<VisualElement> views, List<ListView> inLists)
		{
			if (element is VisualElement visual && !(element is Page))
				views.Add (visual);
			IEnumerable<Element> inside;
			switch (element) {
			case ListView list:
				inLists.Add (list);
				var controller = (IListViewController) list;
				var rows = ((ITemplatedItemsView<Cell>) list).TemplatedItems;
				var cells = list.IsGroupingEnabled
					? Enumerable.Range (0, rows.Count).SelectMany (g => new[] { rows.GetGroup (g).HeaderContent }.Concat (rows.GetGroup (g)))
					: rows;
				inside = new Element[] { controller.HeaderElement }.Concat (cells).Concat (new[] { controller.FooterElement });
				break;
			case TableView table:
				inside = table.Root.SelectMany (section => section);
				break;
			case ViewCell cell:
				inside = new[] { cell.View };
				break;
			default:
				inside = ((IElementController) element).LogicalChildren.Where (child => !(child is Page));
				break;
			}
			foreach (var child in inside.ToList ())
				if (child != null)
					Collect (child, views, inLists);
		}

		void Watch (ListView list, bool on)
		{
			var rows = ((ITemplatedItemsView<Cell>) list).TemplatedItems;
			if (on) {
				((INotifyCollectionChanged) rows).CollectionChanged += OnRowsChanged;
				rows.GroupedCollectionChanged += OnRowsChanged;
			} else {
				((INotifyCollectionChanged) rows).CollectionChanged -= OnRowsChanged;
				rows.GroupedCollectionChanged -= OnRowsChanged;
			}
		}

		// As on Android, a list makes its rows again on its next layout, once the change is done.
		void OnRowsChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if (rowsChanged)
				return;
			rowsChanged = true;
			new Handler (Looper.MainLooper).Post (() => {
				rowsChanged = false;
				Render ();
			});
		}

		// A view added to the page (not to a page inside it, which tells its own).
		void OnDescendantAdded (object sender, ElementEventArgs e)
		{
			var page = e.Element.RealParent;
			while (page != null && !(page is Page))
				page = page.RealParent;
			if (page == sender)
				Render ();
		}

		// A view removed from a page on screen (it has no parent by now).
		void OnDescendantRemoved (object sender, ElementEventArgs e)
		{
			if (e.Element is VisualElement view && onScreen.Contains (view))
				Render ();
		}

		void Watch (Page page, bool on)
		{
			if (on) {
				page.DescendantAdded += OnDescendantAdded;
				page.DescendantRemoved += OnDescendantRemoved;
			} else {
				page.DescendantAdded -= OnDescendantAdded;
				page.DescendantRemoved -= OnDescendantRemoved;
			}
		}
	}
}
