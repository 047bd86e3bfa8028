/*
 * Maps a Forms button onto a DroidButton with zero padding, a transparent default background and
 * optional normal and pressed background images, looked up by name among the app's drawables.
 * Touches can be switched off through IgnoreTouches, and a change in that value fades the button
 * between full and reduced opacity. Clicks reach the Forms element through a weak reference.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using System.ComponentModel;
using Android.Views;
using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Linq;
using Button = Android.Widget.Button;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsButton), typeof(NorneRix.Framework.Droid.DroidButtonRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidButtonRenderer : ViewRenderer<FormsButton,DroidButton>
	{
		/// <summary>
		/// Weak reference to the current Forms button, read by the touch and click handlers so that
		/// they do not keep the element alive.
		/// </summary>
		WeakReference weakView;
		/// <summary>
		/// Last seen IgnoreTouches value; it starts false, so an element that begins with touches
		/// enabled causes no fade.
		/// </summary>
		bool lastIgnorTouchState = false;

		public DroidButtonRenderer ()
		{
		}

		Button NativeButton {
			get {
				return Control;
			}
		}

		protected override void OnElementChanged (ElementChangedEventArgs<FormsButton> e)
		{
			base.OnElementChanged (e);

			if (Control == null) {
				var droidButton = new DroidButton(Context);
				SetNativeControl (droidButton);
			}

			if (e.OldElement != null) {
				NativeButton.Click -= HandleClick;
			}

			if (e.NewElement != null) {
				var view = e.NewElement;

				NativeButton.SetPadding (0, 0, 0, 0);
				NativeButton.SetBackgroundColor (Android.Graphics.Color.Transparent);

				// The font is applied only when it isn't the default; otherwise the native button
				// keeps its own typeface and size.
				if (view.Font != Font.Default) {
					NativeButton.Typeface = view.Font.ToTypeface ();
					NativeButton.SetTextSize (Android.Util.ComplexUnitType.Sp, view.Font.ToScaledPixel ());
				}

				UpdateIgnoreTouches ();

				var stateList = new StateListDrawable ();

				// With both images, the first entry (not pressed) shows the normal image and the
				// wildcard entry catches everything else, meaning the pressed state. The order
				// matters because a StateListDrawable uses the first matching entry.
				if (Element.BackgroundImageNormal != null && Element.BackgroundImageHighlighted != null) {
					// Names are lower-cased before lookup because Android drawable resource names
					// are lower case.
					var highlightedBackground = Resources.GetIdentifier (Element.BackgroundImageHighlighted.ToLower (), "drawable", Context.PackageName);
					var normalBackground = Resources.GetIdentifier (Element.BackgroundImageNormal.ToLower (), "drawable", Context.PackageName);
					stateList.AddState (new [] {-Android.Resource.Attribute.StatePressed}, Resources.GetDrawable (normalBackground));
					stateList.AddState (Android.Util.StateSet.WildCard.ToArray (), Resources.GetDrawable (highlightedBackground));

					NativeButton.SetBackgroundDrawable (stateList);
				} else if (Element.BackgroundImageNormal != null) {
					var normalBackground = Resources.GetIdentifier (Element.BackgroundImageNormal.ToLower (), "drawable", Context.PackageName);
					NativeButton.SetBackgroundResource (normalBackground);
				}

				var view1 = (DroidButton)NativeButton;			

				// Records the padding as it stands after being zeroed above.
				view1.InitialPaddingLeft = NativeButton.PaddingLeft;
				view1.InitialPaddingTop = NativeButton.PaddingTop;
				view1.Element = Element;
				view1.Pressed = false;

				weakView = new WeakReference(e.NewElement);

				NativeButton.Touch += (sender, eventArgs) => {
					var element = weakView.Target as FormsButton;

					// While touches are ignored the event is marked handled, so no press or click
					// follows.
					if(element.IgnoreTouches)
					{
						eventArgs.Handled = true;
						return;
					}

					if (eventArgs.Event.Action == MotionEventActions.Down) {
						NativeButton.Pressed = true;
					}

					// Leaving Handled false lets the native button carry on with its normal
					// processing, which raises Click.
					eventArgs.Handled = false;
				};

				NativeButton.Click += HandleClick;
			}
		}

		void HandleClick (object sender, EventArgs e)
		{
			var view = weakView.Target as FormsButton;

			if(view != null)
				view.SendClicked();			
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);

			if (e.PropertyName == FormsButton.IgnoreTouchesProperty.PropertyName) {
				UpdateIgnoreTouches ();
				return;
			}
		}

		void UpdateIgnoreTouches ()
		{
			// Fades only on an actual change: down to 0.6 opacity when touches become ignored and
			// back to 1.0 when enabled, over 500 ms.
			var shouldAnimate = lastIgnorTouchState != Element.IgnoreTouches;
			lastIgnorTouchState = Element.IgnoreTouches;
			if (shouldAnimate) {
				NativeButton.Animate ().Alpha (Element.IgnoreTouches ? 0.6f : 1.0f).SetDuration (500);
			}
		}
	}
}
