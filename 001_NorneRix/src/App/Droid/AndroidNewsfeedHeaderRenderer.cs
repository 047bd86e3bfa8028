/*
 * Android renderer for the Forms NewsfeedHeader that inflates a native layout and mirrors the
 * element's Title, Badge, HitsCountText and IsVisible onto its views. OnElementChanged inflates
 * and binds the views once, then wires the taps and pushes the current values.
 * OnElementPropertyChanged refreshes only the view tied to the changed property. Both the title
 * and hits labels run the element's ResponsesClickedAction unless the element is a header view.
 * For inbox videos the hits views are hidden and not filled on attach.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.NewsfeedHeader), typeof(NorneRix.App.Droid.AndroidNewsfeedHeaderRenderer))]
namespace NorneRix.App.Droid
{
	public class AndroidNewsfeedHeaderRenderer : ViewRenderer<NewsfeedHeader, Android.Views.View>
	{


		public AndroidNewsfeedHeaderRenderer () : base ()
		{			
		}

		private TextView TitleLabel { get; set; }
		private TextView BadgeLabel { get; set; }
		private TextSwitcher lblHits { get; set; }
		private LinearLayout HitsContainer { get; set; }
		private LinearLayout BadgeContainer { get; set; }

		/// <summary>
		/// Starting hits count, parsed from HitsCountText in Init.
		/// </summary>
		private int oldValueRef;

		/// <summary>
		/// Animates from oldValue to newValue over 10 seconds and writes "N Hits" into lblHits on
		/// each frame. Exceptions from setting the text or starting the animation are only written
		/// to the console.
		/// </summary>
		private void startCountAnimation(int oldValue, int newValue)
		{
			Android.Animation.ValueAnimator animation = new Android.Animation.ValueAnimator();
			animation.SetObjectValues (oldValue,newValue);
			animation.SetDuration (10000);
			animation.Update += (sender, e) =>
			{
				var intValue = (int)e.Animation.AnimatedValue;
				if (!intValue.Equals (null)) {
					try
					{
						lblHits.SetText(intValue.ToString() + " Hits");
					}
					catch (Exception ex)
					{
						System.Console.WriteLine (ex.Message);
					}
				}
			};
			try
			{
				animation.Start ();
				
			}catch(Exception ex)
			{
				System.Console.WriteLine (ex.Message);
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
			

		protected override void OnElementChanged (ElementChangedEventArgs<NewsfeedHeader> e)
		{			
			base.OnElementChanged (e);

			// Control is null only on the first attach, so inflation and view lookup run once.
			// Init must follow SetNativeControl because it finds its views through Control.
			if (Control == null)
			{
				var layoutInflater = (Android.Views.LayoutInflater)Context.GetSystemService (Android.Content.Context.LayoutInflaterService);
				var topView = layoutInflater.Inflate(Resource.Layout.NewsFeedHeaderRendererAndroid, null);

				SetNativeControl (topView);
				Init ();

				TitleLabel.Clickable = true;
			
				lblHits.Clickable = true;
			
			}	

			if (e.NewElement != null)
			{
				// Removing before adding keeps a single subscription when the element is replaced
				// several times.
				TitleLabel.Click -= TitleLabel_Click;
				lblHits.Click -= LblHits_Click;

				TitleLabel.Click += TitleLabel_Click;
				lblHits.Click += LblHits_Click;

				UpdateTitle ();
				UpdateBadge ();

				if (!Element.isInboxVideo) {
					SetHitsCount ();
				}
			}
		}


		void LblHits_Click (object sender, EventArgs e)
		{
			// Header views ignore taps, so the action never runs for them.
			if (Element.IsHeaderView)
				return;			
			if (Element?.ResponsesClickedAction != null)
				Element.ResponsesClickedAction.Execute (null);			
		}
			

		void TitleLabel_Click (object sender, EventArgs e)
		{
			if (Element.IsHeaderView)
				return;		
			if (Element?.ResponsesClickedAction != null)
				Element.ResponsesClickedAction.Execute (null);			
		}



		private void Init()
		{
			var typefaceMedium = NorneRix.Framework.FontHelper.Instance.GetTypeface("AvenirNext-Medium");
			var typefaceRegular = NorneRix.Framework.FontHelper.Instance.GetTypeface(AppMasterStyle.AppFontFamilyRegular);

			TitleLabel = Control.FindViewById<TextView> (Resource.Id.selectchannelheaderrenderer_lbl_title);
			TitleLabel.Typeface = typefaceMedium;
			BadgeLabel = Control.FindViewById<TextView> (Resource.Id.selectchannelheaderrenderer_lbl_badge);
			BadgeLabel.Typeface = typefaceRegular;
			BadgeContainer = Control.FindViewById<LinearLayout> (Resource.Id.selectchannelheaderrenderer_container_badge);

			lblHits = Control.FindViewById<TextSwitcher> (Resource.Id.selectchannelheaderrenderer_lbl_hits);
			HitsContainer = Control.FindViewById<LinearLayout> (Resource.Id.selectchannelheaderrenderer_container_hits);

			if (!Element.isInboxVideo) {

				// Null or empty text gives 0. Any other text goes through Convert.ToInt32, which
				// throws on non-numeric or out-of-range input.
				oldValueRef = String.IsNullOrEmpty (Element.HitsCountText) ? 0 : System.Convert.ToInt32(string.Format ("{0}", Element.HitsCountText));

			} else {

				HitsContainer.Visibility = Android.Views.ViewStates.Gone;
				lblHits.Visibility       = Android.Views.ViewStates.Gone;
			}

		}

		/// <summary>
		/// Each property change updates only its own view. Other property names fall through with
		/// no effect.
		/// </summary>
		protected override void OnElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);

			if (e.PropertyName == NewsfeedHeader.TitleProperty.PropertyName) {

				UpdateTitle ();

			}
			else if (e.PropertyName == NewsfeedHeader.BadgeProperty.PropertyName) {

				UpdateBadge ();

			}
			else if (e.PropertyName == NewsfeedHeader.HitsCountTextProperty.PropertyName) {

				SetHitsCount ();

			}
			else if (e.PropertyName == Xamarin.Forms.VisualElement.IsVisibleProperty.PropertyName)
			{
				UpdateVisibility ();
			}
		}

		private void UpdateVisibility()
		{
			Control.Visibility = Element.IsVisible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
		}


		/// <summary>
		/// int.Parse throws on text that is not a whole number. Zero is handled apart because the
		/// "#,#" format turns 0 into an empty string. Non-zero values get group separators, so
		/// 12345 becomes "12,345" with a comma-grouping culture.
		/// </summary>
		protected virtual void SetHitsCount()
		{
			string hits = String.IsNullOrEmpty (Element.HitsCountText) ? "0" : Element.HitsCountText;

			int hits_int = int.Parse (hits);

			string hits_string = string.Empty;

			if (hits_int != 0) {

				hits_string = hits_int.ToString ("#,#");
			} else {

				hits_string	= hits_int.ToString ();
			}
				

			lblHits.SetText (hits_string);
		}



		private void UpdateTitle()
		{
			TitleLabel.Text = Element.Title;
		}

		private void UpdateBadge()
		{
			// A null or blank badge hides the container. Visibility is written only when it
			// differs from the current state.
			if (String.IsNullOrWhiteSpace (Element.Badge)) {

				if (BadgeContainer.Visibility != Android.Views.ViewStates.Gone)
				{
					BadgeContainer.Visibility = Android.Views.ViewStates.Gone;
				}

			} else {

				BadgeLabel.Text = Element.Badge;

				if (BadgeContainer.Visibility != Android.Views.ViewStates.Visible)
				{
					BadgeContainer.Visibility = Android.Views.ViewStates.Visible;
				}

				// Mutate gives this view its own drawable state, so the colour change below does
				// not spread to other views sharing the same background. The badge is compared in
				// lower case, so "Trending" and "WINNER" match. Any other badge gets the third
				// colour.
				BadgeContainer.Background.Mutate ();
				if (Element.Badge.ToLower () == "trending") {

					(BadgeContainer.Background as Android.Graphics.Drawables.GradientDrawable).SetColor (Xamarin.Forms.Color.FromHex ("#069e76").ToAndroid ().ToArgb ());

				} else if (Element.Badge.ToLower () == "winner") {

					(BadgeContainer.Background as Android.Graphics.Drawables.GradientDrawable).SetColor (Xamarin.Forms.Color.FromHex ("#f9832c").ToAndroid ().ToArgb ());

				} else {
					
					(BadgeContainer.Background as Android.Graphics.Drawables.GradientDrawable).SetColor (Xamarin.Forms.Color.FromHex("#2c81c0").ToAndroid ().ToArgb ());

				}					
			}

		}	



	}
}
