/*
 * Renders a Forms custom entry with a DroidTextEntry and keeps the text in sync both ways: native
 * edits are written to the Forms Text, and Forms Text changes are copied to the native field. When
 * an element is attached, the renderer applies the clear-button icon and size, padding, font,
 * colors, placeholder, mandatory flag and password mode. The keyboard back action clears focus.
 */
using System;
using System.ComponentModel;
using Android.Widget;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsCustomEntry), typeof(NorneRix.Framework.Droid.DroidCustomEntryRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidCustomEntryRenderer : ViewRenderer<FormsCustomEntry,DroidTextEntry>
	{
		public DroidCustomEntryRenderer ()
		{
		}

		protected override void Dispose (bool disposing)
		{
			// Unsubscribes the two handlers that were attached when the native control was
			// created.
			if (disposing && Control != null) {
				Control.TextChanged -= HandleTextChanged;
				Control.OnKeyboardBackPressed -= HandleBackButtonPressed;
			}
			base.Dispose (disposing);
		}

		protected override void OnElementChanged (ElementChangedEventArgs<FormsCustomEntry> e)
		{
			base.OnElementChanged (e);
			var view = Control;

			// Handlers are attached only when the native control is first created, so a later
			// element change reuses the same subscriptions.
			if (Control == null) {
				view = new DroidTextEntry (Context);
				view.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
				view.TextChanged += HandleTextChanged;
				view.OnKeyboardBackPressed += HandleBackButtonPressed;
				SetNativeControl (view);
			}

			if (e.NewElement != null) {
				var clearButtonImage = ResourceManager.GetDrawable (Context.Resources, Element.ClearButtonIconSource);
				// The icon gets explicit pixel bounds from ClearButtonIconSize.
				clearButtonImage.SetBounds (0, 0, (int)Context.ToPixels (Element.ClearButtonIconSize.Width), (int)Context.ToPixels (Element.ClearButtonIconSize.Height));
				view.ClearDrawable = clearButtonImage;
				var horizontalPadding = (int)Context.ToPixels (Element.TextMargin);
				view.IsMandatory = Element.IsMandatory;
				view.SetPadding (horizontalPadding, 0, horizontalPadding, 0);
				view.ClearButtonMargin = (int)Context.ToPixels (Element.ClearButtonIconMargin);
				view.SetTextSize (Android.Util.ComplexUnitType.Sp, Element.Font.ToScaledPixel ());
				view.Typeface = FontHelper.Instance.GetTypeface (Element.Font.FontFamily);
				view.PaintFlags = FontHelper.Instance.GetFlagsForCustomFont (view.PaintFlags);
				view.SetTextColor (Element.TextColor.ToAndroid ());
				view.SetHintTextColor (Element.PlaceholderColor.ToAndroid ());
				view.Hint = Element.Placeholder;
				if (Element.IsPassword) {
					// The password variation is OR-ed into the existing input type; this code only
					// ever adds it.
					view.InputType = view.InputType | Android.Text.InputTypes.TextVariationPassword;
				}
				UpdateText ();
			}
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);

			if (e.PropertyName == Entry.TextProperty.PropertyName) {
				UpdateText ();
			}
		}

		/// <summary>
		/// Writing Element.Text raises OnElementPropertyChanged, and UpdateText then finds both
		/// texts equal, so the round trip stops there.
		/// </summary>
		void HandleTextChanged (object sender, Android.Text.TextChangedEventArgs e)
		{
			Element.Text = Control.Text;
		}

		void HandleBackButtonPressed (object sender, EventArgs e)
		{
			Control.ClearFocus ();
		}

		void UpdateText()
		{
			// The comparison avoids writing back text the control already holds, which would fire
			// TextChanged again.
			if (Control.Text != Element.Text) {					
				Control.Text = Element.Text;
			}
		}
	}
}
