// Stands in for Xamarin.Forms.Platform.Android.ScrollViewRenderer: the renderer of a Forms
// ScrollView, an Android scroll view itself. SetElement hands it the element and OnElementChanged
// hears the change.
using System;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public class ScrollViewRenderer : global::Android.Widget.ScrollView, IVisualElementRenderer
	{
		public ScrollViewRenderer (Context context) : base (context)
		{
		}

		public ScrollViewRenderer () : this (Forms.Context)
		{
		}

		public VisualElement Element { get; private set; }

		public global::Android.Views.ViewGroup ViewGroup {
			get { return this; }
		}

		global::Android.Views.View IVisualElementRenderer.View {
			get { return this; }
		}

		public void SetElement (VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			OnElementChanged (new VisualElementChangedEventArgs (oldElement, element));
		}

		protected virtual void OnElementChanged (VisualElementChangedEventArgs e)
		{
		}
	}
}
