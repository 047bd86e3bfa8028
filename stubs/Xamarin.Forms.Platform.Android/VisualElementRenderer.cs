// Stands in for Xamarin.Forms.Platform.Android.VisualElementRenderer<TElement>: the Android view
// group that shows a Forms element. SetElement hands it the element: OnElementChanged hears the old
// and new element, and OnElementPropertyChanged each property change of the element from then on.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
	public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context)
		{
		}

		protected VisualElementRenderer () : this (Forms.Context)
		{
		}

		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element {
			get { return Element; }
		}

		global::Android.Views.View IVisualElementRenderer.View {
			get { return this; }
		}

		public ViewGroup ViewGroup {
			get { return this; }
		}

		void IVisualElementRenderer.SetElement (VisualElement element)
		{
			SetElement ((TElement) element);
		}

		public void SetElement (TElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (oldElement, element));
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
				UpdateBackgroundColor ();
		}

		// The element's background colour (none: the default) as the view's.
		protected virtual void UpdateBackgroundColor ()
		{
			var color = Element?.BackgroundColor ?? Color.Default;
			if (color != Color.Default)
				SetBackgroundColor (color.ToAndroid ());
		}

		// The renderer's children fill it.
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			for (int i = 0; i < ChildCount; i++)
				GetChildAt (i).Layout (0, 0, r - l, b - t);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null)
				Element.PropertyChanged -= OnElementPropertyChanged;
			base.Dispose (disposing);
		}
	}

	// The renderer of a view that has none of its own (a layout, a content view): it holds the
	// renderers of the views inside it.
	public class DefaultRenderer : VisualElementRenderer<VisualElement>
	{
		public DefaultRenderer (Context context) : base (context)
		{
		}
	}
}
