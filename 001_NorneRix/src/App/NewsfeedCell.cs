/*
 * Shows one newsfeed item as a NewsfeedItemPlayer sized to WidthRequest, rebuilt whenever the
 * binding context or the width changes. While attached, the cell pauses that player when
 * ScreenReceiver raises its static OnScreenLock event. Each subscription first removes the
 * handler, so one cell never holds two. OnAppearing logs an impression when the context is a
 * BetVM.
 */
using NorneRix.Framework;
using NorneRix.DataObjects;
using NorneRix.App.Droid;
using Xamarin.Forms;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.App
{
	public class NewsfeedCell : ViewCell
	{
		private NewsfeedItemPlayer player;

        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create<NewsfeedCell, double>(p => p.WidthRequest, -1, BindingMode.TwoWay, null, null, null, null, null);
        public double WidthRequest {
            get { return this.GetValue<double>(WidthRequestProperty); }
            set
            {
                SetValue(WidthRequestProperty, value);
                // Setting the width reruns the rebuild, so a width that arrives after the binding
                // context still produces a player.
                OnBindingContextChanged();
            }
        }

		public NewsfeedCell ()
		{         
	
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged ();

			// The default width of -1 keeps the cell empty until a positive width and a context
			// both exist.
			if (BindingContext == null || WidthRequest <= 0)
				return;

			// A Grid view has its children cleared before the new player replaces it.
			if (View is Grid)
			{
				(View as Grid).Children.Clear();
				player = null;
			}


			player = new NewsfeedItemPlayer (WidthRequest, false);

			// The cell keeps a single handler on the static event, replaced on each rebuild.
			ScreenReceiver.OnScreenLock -= HandleScreenLock;
			ScreenReceiver.OnScreenLock += HandleScreenLock;

			View = player;
		}

		private void HandleScreenLock()
		{
			if (player != null)
				player.PausePlayback();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// Removing first keeps the handler single when a rebuild has already subscribed it.
			ScreenReceiver.OnScreenLock -= HandleScreenLock;
			ScreenReceiver.OnScreenLock += HandleScreenLock;

			var bo = BindingContext as BetVM;

			if (bo != null)
				bo.RalviBex.LogHit (BetHitType.Impression);
		}

        protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			// A static event's delegate keeps the cell reachable, so leaving the screen detaches
			// it.
			ScreenReceiver.OnScreenLock -= HandleScreenLock;
		}

	}
}
