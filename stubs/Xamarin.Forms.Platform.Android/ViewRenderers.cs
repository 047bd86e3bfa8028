// Stands in for Xamarin.Forms.Platform.Android's renderers of Forms' own views: EntryRenderer and
// EditorRenderer (over InputViewRenderer: an EditText kept in step with the element's text both
// ways; the entry's placeholder as the hint), LabelRenderer (a TextView with the label's text, colour and font), ImageRenderer (an
// ImageView showing a file image source as the app's drawable of that name), BoxRenderer (the box's
// colour as background) and WebViewRenderer (an Android WebView loading a URL source).
using System;
using System.ComponentModel;
using System.IO;
using Android.Content;
using Android.Util;
using Android.Widget;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
	// What EntryRenderer and EditorRenderer share: an EditText kept in step with the element's text
	// both ways.
	public abstract class InputViewRenderer<TElement> : ViewRenderer<TElement, EditText> where TElement : InputView
	{
		/// <summary>
		/// Each renderer creates its Android control when the first element arrives and copies the
		/// element's values onto it. After that, it reapplies only the property named in each
		/// change event.
		/// </summary>
		protected InputViewRenderer (Context context) : base (context)
		{
		}

		protected InputViewRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				SetNativeControl (new EditText (Context));
				Control.TextChanged += (sender, args) => {
					if (Element != null && Element.Text != Control.Text)
						((IElementController) Element).SetValueFromRenderer (InputView.TextProperty, Control.Text);
				};
			}
			Control.Text = Element.Text;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == InputView.TextProperty.PropertyName && Control.Text != (Element.Text ?? string.Empty))
				Control.Text = Element.Text;
		}
	}

	public class EntryRenderer : InputViewRenderer<Entry>
	{
		public EntryRenderer (Context context) : base (context)
		{
		}

		public EntryRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged (e);
			// Only the placeholder is carried over. Keyboard, password mode, text colour and
			// placeholder colour keep the EditText's defaults, which Xamarin.Forms would set from
			// the entry.
			if (e.NewElement != null)
				Control.Hint = Element.Placeholder;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
				Control.Hint = Element.Placeholder;
		}
	}

	public class EditorRenderer : InputViewRenderer<Editor>
	{
		public EditorRenderer (Context context) : base (context)
		{
		}

		public EditorRenderer ()
		{
		}
	}

	public class LabelRenderer : ViewRenderer<Label, TextView>
	{
		public LabelRenderer (Context context) : base (context)
		{
		}

		public LabelRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new TextView (Context));
			Update ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.TextColorProperty.PropertyName || e.PropertyName == Label.FontProperty.PropertyName)
				Update ();
		}

		void Update ()
		{
			Control.Text = Element.Text;
			if (Element.TextColor != Color.Default)
				Control.SetTextColor (Element.TextColor.ToAndroid ());
			Control.Typeface = Element.Font.ToTypeface ();
			Control.SetTextSize (ComplexUnitType.Sp, Element.Font.ToScaledPixel ());
		}
	}

	public class ImageRenderer : ViewRenderer<Image, ImageView>
	{
		public ImageRenderer (Context context) : base (context)
		{
		}

		public ImageRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new ImageView (Context));
			UpdateSource ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Image.SourceProperty.PropertyName)
				UpdateSource ();
		}

		// A file source is the app's drawable of its name ("Icon.png" is the drawable icon).
		void UpdateSource ()
		{
			var file = (Element.Source as FileImageSource)?.File;
			// Any source other than a file, such as a URI or stream source, gives id 0, which
			// clears the image, whereas Xamarin.Forms loads those sources too.
			int id = file == null ? 0 : Context.Resources.GetIdentifier (Path.GetFileNameWithoutExtension (file).ToLowerInvariant (), "drawable", Context.PackageName);
			Control.SetImageResource (id);
		}
	}

	public class BoxRenderer : VisualElementRenderer<BoxView>
	{
		public BoxRenderer (Context context) : base (context)
		{
		}

		public BoxRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<BoxView> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement != null)
				SetBackgroundColor (e.NewElement.Color.ToAndroid ());
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == BoxView.ColorProperty.PropertyName)
				SetBackgroundColor (Element.Color.ToAndroid ());
		}
	}

	public class WebViewRenderer : ViewRenderer<WebView, AWebView>
	{
		public WebViewRenderer (Context context) : base (context)
		{
		}

		public WebViewRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<WebView> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl (new AWebView (Context));
			base.OnElementChanged (e);
			Load ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName)
				Load ();
		}

		void Load ()
		{
			// An HtmlWebViewSource loads nothing in this stub, whereas Xamarin.Forms renders its
			// HTML.
			var url = (Element?.Source as UrlWebViewSource)?.Url;
			if (url != null)
				Control.LoadUrl (url);
		}
	}
}
