/*
 * Records a clip of at most 30 seconds before a challenge is created, then pushes
 * CreateChallengePage with the same view model. The constructor tags the cached title content with
 * a new local id. The first SizeChanged builds the recorder with that id and hooks it up. Attach
 * and Detatch follow appearing and disappearing, starting and stopping the live feed and the
 * recorder handlers, while progress events count down the page title.
 */
using System;
using System.Threading.Tasks;
using Xamarin;
using Xamarin.Forms;

using NorneRix.Communication;
using NorneRix.Framework;
using NorneRix.App.RecordControl;
using NorneRix.App.VideoRecorder;
using NORDEMEX.SDK.Contracts;

namespace NorneRix.App
{
	public class PreCreateChallengePage : ContentPage
	{
		/// <summary>
		/// Shared by the cached content and the recorder control, so both refer to the same
		/// recording.
		/// </summary>
		private string LocalId;
		private CachedContent chachedContent;
		protected CreateChallengeViewModel ViewModel;
		private StyledVideoRecorderControl videoRecorder;

		#region Constructors
		
		public PreCreateChallengePage() 
			: this(null)
		{
		}
		
		public PreCreateChallengePage(CreateChallengeViewModel viewModel)
		{
			if (viewModel == null)
			{
				ViewModel = new CreateChallengeViewModel();
			}
			else
			{
				ViewModel = viewModel;
			}
			
			BindingContext = ViewModel;

			chachedContent = ViewModel.BetVM.Content.Title as CachedContent;
			LocalId = Guid.NewGuid().ToString();
			chachedContent.LocalId = LocalId;

			SizeChanged += HandleSizeChanged;
		}
		
		#endregion

		private void HandleSizeChanged(object sender, EventArgs e)
		{
			// Unsubscribes first so the layout is built only once, on the first size the page
			// receives.
			SizeChanged -= HandleSizeChanged;
			Layout();

			videoRecorder.nameChallangeEntry.SetBinding (Entry.TextProperty, "Title", BindingMode.TwoWay);
			videoRecorder.nameChallangeEntry.IsEnabled = !ViewModel.CanDelete;

			Attach();
		}
		
		#region Overrides
		protected override void OnAppearing()
		{
			base.OnAppearing();

			Title = "30 seconds remaining";
			
			Attach();
		}
		
		private void Attach()
		{
			// Calls Detatch first so that repeated calls from OnAppearing and HandleSizeChanged
			// never leave handlers subscribed twice; before Layout has run, videoRecorder is null
			// and nothing is attached.
			Detatch();
			
			if (videoRecorder != null) 
			{
				// Starting the feed and focusing the entry are queued onto the main thread, so
				// they run after this method returns; focus goes to the name entry only while it
				// is empty.
				Task.Run(()=>
				         {
					Device.BeginInvokeOnMainThread(() => 
					{
						// Activate live feed
						videoRecorder.EnableLiveVideoFeed();
						if (string.IsNullOrEmpty(videoRecorder.nameChallangeEntry.Text))
						{
							videoRecorder.nameChallangeEntry.Focus();
						}
					});
				});
				
				videoRecorder.MaxRecordDuration = TimeSpan.FromSeconds (30);
				videoRecorder.MultipleVideoRecorder = false;
				videoRecorder.OnRecordCompleted += HandleOnRecordCompleted;
				videoRecorder.OnRecordWillStart += HandleOnRecordWillStart;
				videoRecorder.OnRecordProgress += VideoRecorder_OnRecordProgress;
			} 
		}
		
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			
			Detatch();
		}
		
		private void Detatch()
		{
			if (videoRecorder != null) 
			{
				videoRecorder.OnRecordCompleted -= HandleOnRecordCompleted;
				videoRecorder.OnRecordWillStart -= HandleOnRecordWillStart;
				videoRecorder.OnRecordProgress -= VideoRecorder_OnRecordProgress;

				// Deactivate live feed
				videoRecorder.DisableLiveVideoFeed ();
			} 
		}
		#endregion
		
		private void HandleOnRecordWillStart(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs e)
		{
			if (chachedContent != null) 
			{
				chachedContent.RecordingWillStart();
				// Reapplies the page's LocalId after RecordingWillStart, so the content keeps the
				// id the recorder control was built with.
				chachedContent.LocalId = LocalId;
			}
		}
		
		void VideoRecorder_OnRecordProgress (object sender, NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs e)
		{
			// Uses the seconds components: with the 30-second limit and a video length of 12.4 s
			// this gives 30 - 12 = 18 seconds remaining.
			int remainingDuration = videoRecorder.MaxRecordDuration.Seconds - e.VideoLength.Seconds;
			Title = remainingDuration.ToString () + " seconds remaining";
		}
		
		protected virtual async void HandleOnRecordCompleted(object sender, NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs e)
		{
			chachedContent.RecordingDidStop();
			var challengePage = new CreateChallengePage(ViewModel);
			await Navigation.PushAsync(challengePage);
		}
		
		public void Layout()
		{		
			// Width stays negative until the page has been sized, and the recorder control is
			// built from a real width.
			if (this.Width < 0)
			{
				throw new Exception("Layout() must be called after Page.SizeChanged event");
			}

			videoRecorder = new StyledVideoRecorderControl(LocalId, Width);
			videoRecorder.HorizontalOptions = LayoutOptions.Center;
			videoRecorder.VerticalOptions = LayoutOptions.Center;
			
			var viewRecordAndName = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = 
				{
					videoRecorder
				}
			};
			
			var scrollView = new ScrollView 
			{ 
				Content = viewRecordAndName, 
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand 
			};

			Content = scrollView;
		}
	}
}
