/*
 * Android renderer for NewsfeedVideoOverlays, drawn as a custom ViewGroup of four image-backed
 * buttons in a square 2x2 grid centred in the view. The renderer creates the native view once,
 * wires each button's Click to the element's matching command, and copies the texts and enabled
 * states. Property changes go to the setter for that property. Disabled buttons are dimmed to half
 * alpha. The top-left button's state is written both by SetButtomRightType and by
 * SetTopRightEnableState, so whichever runs last decides it.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using NorneRix.Framework;
using NorneRix.Services;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.NewsfeedVideoOverlays), typeof(NorneRix.App.Droid.AndroidNewsfeedVideoOverlaysRenderer))]
namespace NorneRix.App.Droid
{
	public class AndroidNewsfeedVideoOverlaysRenderer : ViewRenderer<NewsfeedVideoOverlays, AndroidNewsfeedVideoOverlays>
	{

		public AndroidNewsfeedVideoOverlaysRenderer () : base ()
		{

		}
		protected override void OnElementChanged (ElementChangedEventArgs<NewsfeedVideoOverlays> e)
		{
			base.OnElementChanged (e);

			if (Control == null) {

				SetNativeControl (new AndroidNewsfeedVideoOverlays (Context));
				// MatchParent in both directions makes the overlay fill its container, which
				// OnLayout needs to centre the grid.
				Control.LayoutParameters = new Android.Views.ViewGroup.LayoutParams ( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			}

			if (e.NewElement != null) {

				// Each handler is removed before it is added, so repeated element changes leave
				// one subscription per button.
				Control.TopLeftButton.Click -= Control_TopLeftButton_Click;
				Control.TopLeftButton.Click += Control_TopLeftButton_Click;
				Control.TopRightButton.Click -= Control_TopRightButton_Click;
				Control.TopRightButton.Click += Control_TopRightButton_Click;
				Control.BottomLeftButton.Click -= Control_BottomLeftButton_Click;
				Control.BottomLeftButton.Click += Control_BottomLeftButton_Click;
				Control.BottomRightButton.Click -= Control_BottomRightButton_Click;
				Control.BottomRightButton.Click += Control_BottomRightButton_Click;

				SetTopLeftButtonText ();
				SetTopRightButtonText ();
				SetBottomLeftButtonText ();
				SetBottomRightButtonText ();
				// The order matters: SetButtomRightType forces the bottom-right button to enabled,
				// so CheckEnableBottomRight must run after it to apply BottomRightButtonIsEnabled.
				SetTopRightEnableState ();
				SetButtomRightType ();
				CheckEnableBottomRight ();
			}
			
		
		}

		/// <summary>
		/// Reads BottomRightButtonIsEnabled, which is a separate property from
		/// BottomRightButtonEnabled. The latter governs the top-left button.
		/// </summary>
		private void CheckEnableBottomRight()
		{
			// Disables and dims the button when the flag is false, and restores it otherwise.
			if (!Element.BottomRightButtonIsEnabled) {
				
				Control.BottomRightButton.Alpha = 0.5f;
				Control.BottomRightButton.Enabled = false;
			} else {
				Control.BottomRightButton.Alpha = 1;
				Control.BottomRightButton.Enabled = true;
			}
		}
		/// <summary>
		/// Rebuilds the bottom-right background as a state list: pressed or focused shows the "on"
		/// drawable, anything else the "off" one. The empty-state entry is added last because a
		/// state list uses its first matching entry. The method also re-enables the bottom-right
		/// button, then sets the top-left state from BottomRightButtonEnabled.
		/// </summary>
		private void SetButtomRightType()
		{
			using (var listSelector = new StateListDrawable ())
			{
				// If the lookup throws, getResourseId returns -1. GetIdentifier itself returns 0
				// when no resource has that name.
				int id = Control.getResourseId("channeldetailview_video_share_on", "drawable", Context.PackageName);
				int id1 = Control.getResourseId("channeldetailview_video_share_off", "drawable", Context.PackageName);

				listSelector.AddState (new [] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new [] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new int[] {}, Context.Resources.GetDrawable (id1));

				Control.BottomRightButton.Background = listSelector;
			}
				
				Control.BottomRightButton.Enabled = true;


			if (Element.BottomRightButtonEnabled) {

				Control.TopLeftButton.Alpha = 1;
				Control.TopLeftButton.Enabled = true;
	
			} else {

				Control.TopLeftButton.Alpha = 0.5f;
				Control.TopLeftButton.Enabled = false;
			};

			// A header view always disables the top-left button, overriding the branch above.
			if (Element.IsHeaderView) {

				Control.TopLeftButton.Alpha = 0.5f;
				Control.TopLeftButton.Enabled = false;

			}
		}

		/// <summary>
		/// Each click handler runs its command with a null parameter only when a command is set.
		/// CanExecute is not consulted.
		/// </summary>
		void Control_BottomRightButton_Click (object sender, EventArgs e)
		{
			if (Element.BottomRightClickedAction != null)
				Element.BottomRightClickedAction.Execute (null);
		}

		void Control_BottomLeftButton_Click (object sender, EventArgs e)
		{
			if (Element.BottomLeftClickedAction != null)
				Element.BottomLeftClickedAction.Execute (null);
		}

		void Control_TopRightButton_Click (object sender, EventArgs e)
		{
			if (Element.TopRightClickedAction != null)
				Element.TopRightClickedAction.Execute (null);
		}

		void Control_TopLeftButton_Click (object sender, EventArgs e)
		{
			if (Element.TopLeftClickedAction != null) 
				Element.TopLeftClickedAction.Execute (null);

		}
			

		/// <summary>
		/// A change to BottomRightButtonEnabled reruns both methods, because SetButtomRightType
		/// resets the bottom-right button to enabled.
		/// </summary>
		protected override void OnElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);


			if (e.PropertyName == NewsfeedVideoOverlays.BottomLeftTextProperty.PropertyName)
			{
				SetBottomLeftButtonText ();
			}
			else if (e.PropertyName == NewsfeedVideoOverlays.BottomRightTextProperty.PropertyName)
			{
				SetBottomRightButtonText ();
			}
			else if (e.PropertyName == NewsfeedVideoOverlays.TopLeftTextProperty.PropertyName)
			{
				SetTopLeftButtonText ();
			}
			else if (e.PropertyName == NewsfeedVideoOverlays.TopRightTextProperty.PropertyName)
			{
				SetTopRightButtonText ();					
			} else if (e.PropertyName == NewsfeedVideoOverlays.TopRightButtonEnabledProperty.PropertyName) {
				
				SetTopRightEnableState ();

			} else if (e.PropertyName == NewsfeedVideoOverlays.BottomRightButtonEnabledProperty.PropertyName) {

				SetButtomRightType ();
				CheckEnableBottomRight ();

			} else if (e.PropertyName == NewsfeedVideoOverlays.BottomRightButtonIsEnabledProperty.PropertyName) {

				CheckEnableBottomRight ();

			}
		}

		/// <summary>
		/// Sets the top-right state from TopRightButtonEnabled. A header view then disables the
		/// top-left button; otherwise the top-left button is enabled only when
		/// BottomRightButtonEnabled is true, and left as it was when that is false.
		/// </summary>
		private void SetTopRightEnableState()
		{

			
			if (Element.TopRightButtonEnabled) {

				Control.TopRightButton.Alpha = 1;
				Control.TopRightButton.Enabled = true;

			} else {

				Control.TopRightButton.Alpha = 0.5f;
				Control.TopRightButton.Enabled = false;
			};
			
			if (Element.IsHeaderView) {
				Control.TopLeftButton.Alpha = 0.5f;
				Control.TopLeftButton.Enabled = false;
			} else if (Element.BottomRightButtonEnabled) {
				Control.TopLeftButton.Alpha = 1;
				Control.TopLeftButton.Enabled = true;
			}
		}

		private void SetTopLeftButtonText()
		{
			Control.TopLeftButton.Text = Element.TopLeftText;
		}
		private void SetTopRightButtonText()
		{
			Control.TopRightButton.Text = Element.TopRightText;
		}
		private void SetBottomLeftButtonText()
		{
			Control.BottomLeftButton.Text = Element.BottomLeftText;
		}
		private void SetBottomRightButtonText()
		{
			Control.BottomRightButton.Text = Element.BottomRightText;
		}




	}


	/// <summary>
	/// Native container for the four overlay buttons. It positions its children itself in OnLayout
	/// instead of relying on layout parameters.
	/// </summary>
	public class AndroidNewsfeedVideoOverlays : ViewGroup
	{
		public AndroidNewsfeedVideoOverlays (Context context) : base (context)
		{
			InitLayout ();
		}

		public AndroidNewsfeedVideoOverlays (Context context, IAttributeSet attr) : base (context, attr)
		{
			InitLayout ();
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			using (Resources.GetDrawable (Resource.Drawable.bet_div))
			{
				// Both sides come from Height, so the grid is square. Each button is a quarter of
				// the height, with a 4 px gap across the centre. Example: with Width and Height 400,
				// the top-left button spans (98,98)-(198,198).
				int w = Height;
				int h = Height;

				TopLeftButton.Layout ((Width / 2) - 2 - (w/4), ( h / 2) - 2 - (h/4), (Width / 2) - 2, (h / 2) - 2);
				TopRightButton.Layout ((Width / 2) + 2, (h / 2) - 2 - (h/4), (Width / 2) + 2 + (w/4), (h / 2) - 2);

				BottomLeftButton.Layout ((Width / 2) - 2 - (w/4),(h / 2) + 2 , (Width / 2) - 2 ,  (h / 2) + 2 + (h/4)  );
				BottomRightButton.Layout ((Width / 2) + 2,(h / 2) + 2, (Width / 2) + 2 + (w/4) ,  (h / 2) + 2 + (h/4)  );

				// Top padding of half a button's width pushes each label into the lower half of
				// its button. All four use TopLeftButton.Width because every button has the same
				// quarter-height size.
				TopLeftButton.SetPadding (0, TopLeftButton.Width / 2, 0, 0);
				TopRightButton.SetPadding (0, TopLeftButton.Width / 2, 0, 0);
				BottomLeftButton.SetPadding (0, TopLeftButton.Width / 2, 0, 0);
				BottomRightButton.SetPadding (0, TopLeftButton.Width / 2, 0, 0);
			}
		}

		public Button TopLeftButton
		{
			get;
			set;
		}
		public Button TopRightButton
		{
			get;
			set;
		}
		public Button BottomLeftButton
		{
			get;
			set;
		}
		public Button BottomRightButton
		{
			get;
			set;
		}

		/// <summary>
		/// Builds the four buttons, each with a pressed/focused "on" state and a default "off"
		/// state. Top-right and bottom-left first get a solid colour background, which the state
		/// list assigned next replaces.
		/// </summary>
		private void InitLayout()
		{
			
			TopLeftButton = new Button (Context);
			using (var listSelector = new StateListDrawable ())
			{
				int id = getResourseId("channeldetailview_video_view_on", "drawable", Context.PackageName);
				int id1 = getResourseId("channeldetailview_video_view_off", "drawable", Context.PackageName);
			
				listSelector.AddState (new [] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new [] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new int[] {}, Context.Resources.GetDrawable (id1));
			
				TopLeftButton.Background = listSelector;
			}
			
			TopRightButton = new Button (Context);
			TopRightButton.SetBackgroundDrawable(new ColorDrawable(Color.Brown));
			using (var listSelector = new StateListDrawable ())
			{
				int id = getResourseId("channeldetailview_video_post_on", "drawable", Context.PackageName);
				int id1 = getResourseId("channeldetailview_video_post_off", "drawable", Context.PackageName);
			
				listSelector.AddState (new [] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new [] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new int[] {}, Context.Resources.GetDrawable (id1));
			
				TopRightButton.Background = listSelector;
			}

			BottomLeftButton = new Button (Context);
			BottomLeftButton.SetBackgroundDrawable(new ColorDrawable(Color.GreenYellow));
			using (var listSelector = new StateListDrawable ())
			{
				int id = getResourseId("channeldetailview_video_replay_on", "drawable", Context.PackageName);
				int id1 = getResourseId("channeldetailview_video_replay_off", "drawable", Context.PackageName);
			
				listSelector.AddState (new [] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new [] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new int[] {}, Context.Resources.GetDrawable (id1));
			
				BottomLeftButton.Background = listSelector;
			}
			BottomRightButton = new Button (Context);
			using (var listSelector = new StateListDrawable ())
			{
				int id = getResourseId("channeldetailview_video_share_on", "drawable", Context.PackageName);
				int id1 = getResourseId("channeldetailview_video_share_off", "drawable", Context.PackageName);
			
				listSelector.AddState (new [] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new [] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (id));
				listSelector.AddState (new int[] {}, Context.Resources.GetDrawable (id1));
			
				BottomRightButton.Background = listSelector;
			}

			// set font styles
			var regularTypeface = FontHelper.Instance.GetTypeface ("AvenirNext-Regular");
			// If the typeface is not found, the buttons keep their default text size, colour and
			// font.
			if (regularTypeface != null) {
				TopLeftButton.TextSize = 12;
				TopLeftButton.SetTextColor (Color.White);
				TopLeftButton.Typeface = regularTypeface;
				TopRightButton.TextSize = 12;
				TopRightButton.SetTextColor (Color.White);
				TopRightButton.Typeface = regularTypeface;
				BottomLeftButton.TextSize = 12;
				BottomLeftButton.SetTextColor (Color.White);
				BottomLeftButton.Typeface = regularTypeface;
				BottomRightButton.TextSize = 12;
				BottomRightButton.SetTextColor (Color.White);
				BottomRightButton.Typeface = regularTypeface;



			}



			// Children are added in top-left, top-right, bottom-left, bottom-right order, which
			// becomes their child index order.
			AddView (TopLeftButton);
			AddView (TopRightButton);
			AddView (BottomLeftButton);
			AddView (BottomRightButton);
		}

		/// <summary>
		/// Looks up a resource id by name, resource type and package. It returns -1 only when the
		/// lookup throws.
		/// </summary>
		public int getResourseId (string pVariableName, string pResourcename, string pPackageName)
		{
			try {
				return Context.Resources.GetIdentifier(pVariableName, pResourcename, pPackageName);
			} catch (Exception e) {
				System.Console.WriteLine(e.Message);
				return -1;
			}
		}
	}
}
