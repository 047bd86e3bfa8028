/*
 * A Xamarin.Forms view with no layout or drawing code of its own that holds the overlay settings
 * for a newsfeed video's four corners: background image, on and off icons, text and a tap command
 * for each, plus enabled flags for the two right-hand buttons and a count text at bottom right.
 * Each setting is a bindable property stored through GetValue and SetValue, so values can come
 * from bindings, setters or code alike. When the binding context changes, the view checks the
 * context's runtime type and binds a few of these properties to named paths on it. A BetVM context
 * is reached through its NewsfeedItem member, while ContentViewModel and VideoReplyViewModel are
 * bound directly with the same paths. For any other context type the method adds no bindings.
 */
using System.ComponentModel;
using System.Windows.Input;

using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.DataObjects;

namespace NorneRix.App
{
	/// <summary>
	/// NOTE: If adding new bindable properties, be sure to update the Binding on Android in the method: "AndroidViewFactory.GetViewDataTemplate"
	/// NOTE: If changing name of class, be sure to update the "RendererAttribute" values on the renderer for this class on all platforms (should be the orignal name and again with "Renderer" appended)
	/// </summary>
	public class NewsfeedVideoOverlays : View
	{
		#region Constructors

		/// <summary>
		/// Nothing is initialised here; every property starts at the default passed to its
		/// BindableProperty.Create call.
		/// </summary>
		public NewsfeedVideoOverlays ()
		{

		}

		#endregion

		#region Bindable Properties

		/// <summary>
		/// Every property below follows one pattern: a static BindableProperty registered with the
		/// generic Create overload, whose lambda names the wrapper and whose second argument is the
		/// default, and an instance wrapper that reads and writes the same stored value.
		/// </summary>
		public static readonly BindableProperty TopLeftBackgroundSourceProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopLeftBackgroundSource, null);
		public ImageSource TopLeftBackgroundSource
		{
			get { return (ImageSource)GetValue (TopLeftBackgroundSourceProperty); }
			set { SetValue (TopLeftBackgroundSourceProperty, value); }
		}
		/// <summary>
		/// Each slot has both an on and an off icon source; nothing in this class chooses between
		/// them.
		/// </summary>
		public static readonly BindableProperty TopLeftIconSourceOnProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopLeftIconSourceOn, null);
		public ImageSource TopLeftIconSourceOn
		{
			get { return (ImageSource)GetValue (TopLeftIconSourceOnProperty); }
			set { SetValue (TopLeftIconSourceOnProperty, value); }
		}
		public static readonly BindableProperty TopLeftIconSourceOffProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopLeftIconSourceOff, null);
		public ImageSource TopLeftIconSourceOff
		{
			get { return (ImageSource)GetValue (TopLeftIconSourceOffProperty); }
			set { SetValue (TopLeftIconSourceOffProperty, value); }
		}
		public static readonly BindableProperty TopLeftTextProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, string> (p => p.TopLeftText, null);
		public string TopLeftText
		{
			get { return (string)GetValue (TopLeftTextProperty); }
			set { SetValue (TopLeftTextProperty, value); }
		}
		/// <summary>
		/// Command getters use "as", so a stored value that is not an ICommand reads back as null
		/// instead of throwing. The ImageSource, string and bool getters use hard casts instead.
		/// </summary>
		public static readonly BindableProperty TopLeftClickedActionProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ICommand> (p => p.TopLeftClickedAction, null);
		public ICommand TopLeftClickedAction
		{
			get { return (GetValue (TopLeftClickedActionProperty) as ICommand); }
			set { SetValue (TopLeftClickedActionProperty, value); }
		}
		/// <summary>
		/// Defaults to false, so the top-right button stays off until something sets it; all three
		/// context branches below bind it.
		/// </summary>
		public static readonly BindableProperty TopRightButtonEnabledProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, bool> (p => p.TopRightButtonEnabled, false);
		public bool TopRightButtonEnabled
		{
			get { return (bool)GetValue (TopRightButtonEnabledProperty); }
			set { SetValue (TopRightButtonEnabledProperty, value); }
		}
		public static readonly BindableProperty TopRightBackgroundSourceProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopRightBackgroundSource, null);
		public ImageSource TopRightBackgroundSource
		{
			get { return (ImageSource)GetValue (TopRightBackgroundSourceProperty); }
			set { SetValue (TopRightBackgroundSourceProperty, value); }
		}
		public static readonly BindableProperty TopRightIconSourceOnProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopRightIconSourceOn, null);
		public ImageSource TopRightIconSourceOn
		{
			get { return (ImageSource)GetValue (TopRightIconSourceOnProperty); }
			set { SetValue (TopRightIconSourceOnProperty, value); }
		}
		public static readonly BindableProperty TopRightIconSourceOffProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.TopRightIconSourceOff, null);
		public ImageSource TopRightIconSourceOff
		{
			get { return (ImageSource)GetValue (TopRightIconSourceOffProperty); }
			set { SetValue (TopRightIconSourceOffProperty, value); }
		}
		public static readonly BindableProperty TopRightTextProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, string> (p => p.TopRightText, null);
		public string TopRightText
		{
			get { return (string)GetValue (TopRightTextProperty); }
			set { SetValue (TopRightTextProperty, value); }
		}
		/// <summary>
		/// Bound to a publish command path in every branch of OnBindingContextChanged.
		/// </summary>
		public static readonly BindableProperty TopRightClickedActionProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ICommand> (p => p.TopRightClickedAction, null);
		public ICommand TopRightClickedAction
		{
			get { return (GetValue (TopRightClickedActionProperty) as ICommand); }
			set { SetValue (TopRightClickedActionProperty, value); }
		}
				
		/// <summary>
		/// The bottom-left slot has no enabled flag, and none of its properties are bound in this
		/// class.
		/// </summary>
		public static readonly BindableProperty BottomLeftBackgroundSourceProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomLeftBackgroundSource, null);
		public ImageSource BottomLeftBackgroundSource
		{
			get { return (ImageSource)GetValue (BottomLeftBackgroundSourceProperty); }
			set { SetValue (BottomLeftBackgroundSourceProperty, value); }
		}
		public static readonly BindableProperty BottomLeftIconSourceOnProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomLeftIconSourceOn, null);
		public ImageSource BottomLeftIconSourceOn
		{
			get { return (ImageSource)GetValue (BottomLeftIconSourceOnProperty); }
			set { SetValue (BottomLeftIconSourceOnProperty, value); }
		}
		public static readonly BindableProperty BottomLeftIconSourceOffProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomLeftIconSourceOff, null);
		public ImageSource BottomLeftIconSourceOff
		{
			get { return (ImageSource)GetValue (BottomLeftIconSourceOffProperty); }
			set { SetValue (BottomLeftIconSourceOffProperty, value); }
		}
		public static readonly BindableProperty BottomLeftTextProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, string> (p => p.BottomLeftText, null);
		public string BottomLeftText
		{
			get { return (string)GetValue (BottomLeftTextProperty); }
			set { SetValue (BottomLeftTextProperty, value); }
		}
		public static readonly BindableProperty BottomLeftClickedActionProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ICommand> (p => p.BottomLeftClickedAction, null);
		public ICommand BottomLeftClickedAction
		{
			get { return (GetValue (BottomLeftClickedActionProperty) as ICommand); }
			set { SetValue (BottomLeftClickedActionProperty, value); }
		}
		/// <summary>
		/// Defaults to false; bound in all three branches below, under NewsfeedItem for BetVM and
		/// directly for the others.
		/// </summary>
		public static readonly BindableProperty BottomRightButtonEnabledProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, bool> (p => p.BottomRightButtonEnabled, false);
		public bool BottomRightButtonEnabled
		{
			get { return (bool)GetValue (BottomRightButtonEnabledProperty); }
			set { SetValue (BottomRightButtonEnabledProperty, value); }
		}
		/// <summary>
		/// A separate flag from BottomRightButtonEnabled, defaulting to true rather than false; no
		/// branch below binds it, so it stays true unless set elsewhere.
		/// </summary>
		public static readonly BindableProperty BottomRightButtonIsEnabledProperty =
		BindableProperty.Create<NewsfeedVideoOverlays, bool>(p => p.BottomRightButtonIsEnabled, true);
		public bool BottomRightButtonIsEnabled
		{
			get { return (bool)GetValue(BottomRightButtonIsEnabledProperty); }
			set { SetValue(BottomRightButtonIsEnabledProperty, value); }
		}
		public static readonly BindableProperty BottomRightBackgroundSourceProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomRightBackgroundSource, null);
		public ImageSource BottomRightBackgroundSource
		{
			get { return (ImageSource)GetValue (BottomRightBackgroundSourceProperty); }
			set { SetValue (BottomRightBackgroundSourceProperty, value); }
		}
		public static readonly BindableProperty BottomRightIconSourceOnProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomRightIconSourceOn, null);
		public ImageSource BottomRightIconSourceOn
		{
			get { return (ImageSource)GetValue (BottomRightIconSourceOnProperty); }
			set { SetValue (BottomRightIconSourceOnProperty, value); }
		}
		public static readonly BindableProperty BottomRightIconSourceOffProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ImageSource> (p => p.BottomRightIconSourceOff, null);
		public ImageSource BottomRightIconSourceOff
		{
			get { return (ImageSource)GetValue (BottomRightIconSourceOffProperty); }
			set { SetValue (BottomRightIconSourceOffProperty, value); }
		}
		public static readonly BindableProperty BottomRightTextProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, string> (p => p.BottomRightText, null);
		public string BottomRightText
		{
			get { return (string)GetValue (BottomRightTextProperty); }
			set { SetValue (BottomRightTextProperty, value); }
		}

		/// <summary>
		/// Text for a count in the bottom-right slot, null by default and not bound here.
		/// </summary>
		public static readonly BindableProperty BottomRightCountTextProperty =
		BindableProperty.Create<NewsfeedVideoOverlays, string>(p => p.BottomRightCountText, null);
		public string BottomRightCountText
		{
			get { return (string)GetValue(BottomRightCountTextProperty); }
			set { SetValue(BottomRightCountTextProperty, value); }
		}

		/// <summary>
		/// Bound to a social share command path in every branch below.
		/// </summary>
		public static readonly BindableProperty BottomRightClickedActionProperty =
			BindableProperty.Create<NewsfeedVideoOverlays, ICommand> (p => p.BottomRightClickedAction, null);
		public ICommand BottomRightClickedAction
		{
			get { return (GetValue (BottomRightClickedActionProperty) as ICommand); }
			set { SetValue (BottomRightClickedActionProperty, value); }
		}

		#endregion

		/// <summary>
		/// A plain property, not bindable, so bindings and setters that go through SetValue cannot
		/// reach it; no code in this class reads it.
		/// </summary>
		public bool IsHeaderView { get; set; }
		
		/// <summary>
		/// Adds bindings chosen by the new context's runtime type. Bindings are only added here,
		/// never cleared, so a binding made for an earlier context stays on the property when the
		/// context changes to a type with no branch.
		/// </summary>
		protected override void OnBindingContextChanged ()
		{
			// The base handler runs before the type checks so its own binding-context handling
			// comes first.
			base.OnBindingContextChanged ();

			// Paths for a BetVM go through its NewsfeedItem member; for example
			// "NewsfeedItem.ShowJoin" drives TopRightButtonEnabled. If NewsfeedItem is null, these
			// bindings cannot resolve and the properties read their defaults. This is the only
			// branch that binds TopLeftClickedAction.
			if (BindingContext is BetVM)
			{
				this.SetBinding (TopLeftClickedActionProperty, "NewsfeedItem.TapResponsesCommand");
				this.SetBinding (TopRightClickedActionProperty, "NewsfeedItem.TapPublishCommand");
				this.SetBinding (TopRightButtonEnabledProperty, "NewsfeedItem.ShowJoin");
				this.SetBinding (BottomRightClickedActionProperty, "NewsfeedItem.TapSocialShareCommand");
				this.SetBinding (BottomRightButtonEnabledProperty, "NewsfeedItem.BottomRightButtonEnabled");

				// Returning makes the branches exclusive; a context matching more than one of
				// these types would take only the first matching branch.
				return;
			}

			// Paths resolve directly on the context, and the top-right enabled flag is bound to a
			// property named TopRightButtonEnabled rather than ShowJoin.
			if (BindingContext is ContentViewModel) {

				this.SetBinding (BottomRightButtonEnabledProperty, "BottomRightButtonEnabled");
				this.SetBinding (TopRightButtonEnabledProperty, "TopRightButtonEnabled");
				this.SetBinding (BottomRightClickedActionProperty, "TapSocialShareCommand");
				this.SetBinding (TopRightClickedActionProperty, "TapPublishCommand");

				return;
			}

			// The same four bindings as the ContentViewModel branch, so a change to one path set
			// likely needs the same change in the other.
			if (BindingContext is VideoReplyViewModel) {

				this.SetBinding (BottomRightButtonEnabledProperty, "BottomRightButtonEnabled");
				this.SetBinding (TopRightButtonEnabledProperty, "TopRightButtonEnabled");
				this.SetBinding (BottomRightClickedActionProperty, "TapSocialShareCommand");
				this.SetBinding (TopRightClickedActionProperty, "TapPublishCommand");

				return;
			}
		}


	}
}
