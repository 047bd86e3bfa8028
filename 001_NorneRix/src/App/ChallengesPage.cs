/*
 * Shows the user's challenges in a list with three tabs, My Challenges, Joined and Pending, each
 * marked by a character ('C', 'J' or 'P') kept in the view model's ButtonSelected. Tapping a tab
 * hides the list with a fade and a slide, stores the new character and recolors the buttons. When
 * the view model reports a Data change, the page picks the cell template for the current
 * character, or a single full-height empty-state row when there is no data, and animates the list
 * back in. Pending cells get the accept and deny commands, which call the bet proxy behind a
 * loading HUD and refresh the view model on success.
 */
namespace NorneRix.App
{
	using System;

	using NorneRix.App;
	using NorneRix.Communication;
	using NorneRix.DataObjects;
	using NorneRix.Framework;
	using NorneRix.Proxies;

	using Xamarin.Forms;

	public class ChallengesPage : ContentPage
	{
		/// <summary>
		/// Private flag, set to false by moveListView while the hide animation runs, so tab taps
		/// during that half second are ignored.
		/// </summary>
		private bool IsEnabled;

		private ListView lstViewContent;
		private Grid grid;

		//Data source to binding the table challenges and populate the data
		private ChallengesViewPagingVM challengeVM;
		private GroupedCollection<IChallangeContent> dataSource;

		/// <summary>
		/// Row height in points for normal cells; the empty-state case replaces it with the list's
		/// full height.
		/// </summary>
		const int defaultRowHeight = 100;

		private Command acceptCommand;
		private Command denyCommand;

		#region Challange Buttons

		private FormsFontButton btChallenges, btJoined, btPending;

		#endregion

		#region Animation

		/// <summary>
		/// Used for both fade and slide, so the two animations finish together.
		/// </summary>
		const uint kFadeSpeedMS = 500;

		#endregion

		public ChallengesPage () : base ()
		{
			IsEnabled = true;

			Title = "Challenges";

			var itemPlusIcon = new ToolbarItem (String.Empty, ResourceHelper.GetImageName ("newsfeed", "plus_icon", ".png"), 
				                   async () => {
					await NavigationHelper.SetDetailPageAsync (new PreCreateChallengePage (), NavTransitionStyle.Push);
				});

			ToolbarItems.Add (itemPlusIcon);

			//Creating the challenge view model
			challengeVM = new ChallengesViewPagingVM ();

			//Subscribe to the event to stop the Refreshing Control
			challengeVM.OnUIRefreshed += (s, e) => 
				{
						lstViewContent.EndRefresh ();
				};

			challengeVM.PropertyChanged += (sender, e) => 
				{
					if (e.PropertyName == "Data")
					{
						dataSource = challengeVM.Data;

						//Checking if the data is 0. If so, I show the NoChallengeCell as the Only Cell
						if (dataSource.Count == 0)
						{
							// Makes the single empty-state row fill the list, e.g. a list 600 high
							// gets one 600-high row.
							lstViewContent.RowHeight = (int)lstViewContent.Height;
							lstViewContent.ItemTemplate = new DataTemplate(() => 
								{ 
									return new NoChallengeCell (challengeVM.ButtonSelected, true, false);
								});

							//addidng a new BetVM to create a row to show the cell in the ListView, 
							//but I use the dataSource instead of the collection
							dataSource.Add(new BetVM(BetType.NewsfeedBet));
						}
						else
						{
							lstViewContent.RowHeight = defaultRowHeight;
							lstViewContent.ItemTemplate = getCellDataTemplate ();
						}

						// Undoes the fade and downward slide from moveListView; neither animation
						// is awaited, so the new items are bound while the list is still coming
						// back.
						lstViewContent.FadeTo(1.0, kFadeSpeedMS, Easing.SinOut);
						lstViewContent.TranslateTo(0.0, 0.0, kFadeSpeedMS, Easing.SinOut);
						lstViewContent.ItemsSource = dataSource;
					}
				};

			#region Controls Initialization
			var boxLine = new BoxView { Color = Color.Black, HeightRequest = 1 };

			btChallenges = new FormsFontButton () { 
				Text = "My Challenges", 
				VerticalOptions = LayoutOptions.FillAndExpand, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ProfileSelectedButtonStyle
			};
			btJoined = new FormsFontButton () { 
				Text = "Joined", 
				VerticalOptions = LayoutOptions.FillAndExpand, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ProfileUnselectedButtonStyle
			};
			btPending = new FormsFontButton () { 
				Text = "Pending", 
				VerticalOptions = LayoutOptions.FillAndExpand, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ProfileUnselectedButtonStyle
			};

			lstViewContent = new ListView ()
			{	
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				RowHeight = defaultRowHeight
			};

			#endregion

			// Expects the command parameter to be a BetVM. The HUD covers the network call; on a
			// failed response it is hidden and nothing else happens.
			acceptCommand = new Command ( async (object data) =>
				{
					IHudService hudService = DependencyService.Get<IHudService> ();
					hudService.ShowHud ("Loading...");

					var app = data as BetVM;

					string postId = app.Bet.Id;

					Response response = await BetProxy.AcceptAsync (postId);

					hudService.HideHud ();

					if (response.IsSuccessStatusCode) 
					{
						await AppMain.ShowMessageAsync (StringConstants.AppName,
							string.Format ("You’ve successfully joined the Challenge {0} by {1}",
								app.NewsfeedItem.Title, 
								app.NewsfeedItem.CreatorFullName), "OK", null);

						await challengeVM.Refresh ();
					}
				});

			denyCommand = new Command ( async (object data) =>
				{
					var app = data as BetVM;

					// The decline call goes ahead only when the awaited result of this dialog is
					// true.
					bool isCancel = await AppMain.ShowMessageAsync ("Decline Invitation", 
						                "Are you sure you want to decline this invitation?", 
						                "Decline", "Cancel");

					if(isCancel) 
					{
						IHudService hudService = DependencyService.Get<IHudService> ();
						hudService.ShowHud ("Loading...");     /* avoid multiple taps */

						string postId = app.Bet.Id;

						Response response = await BetProxy.DenyAsync (postId);

						hudService.HideHud ();

						if(response.IsSuccessStatusCode) 
						{
							await challengeVM.Refresh ();
						}
					}
				});

			// Removing before adding keeps at most one subscription of the tap handler.
			lstViewContent.ItemTapped -= LstViewContent_ItemTapped;
			lstViewContent.ItemTapped += LstViewContent_ItemTapped;			   


			btChallenges.Command = new Command (async () => 
				{
					if (IsEnabled)
					{
						// moveListView is async void and not awaited, so the colors below change
						// at once while the list animates out.
						moveListView ('C');

						btChallenges.BackgroundColor = Color.FromHex ("2C97DE");
						btChallenges.TextColor = Color.White;

						btJoined.BackgroundColor = Color.Transparent;
						btJoined.TextColor = AppMasterStyle.ColorBtnDeselectBlue;

						btPending.BackgroundColor = Color.Transparent;
						btPending.TextColor = AppMasterStyle.ColorBtnDeselectBlue;
					}
				});

			btJoined.Command = new Command (async () => 
				{
					if (IsEnabled)
					{
						moveListView ('J');

						btJoined.BackgroundColor = Color.FromHex ("2C97DE");
						btJoined.TextColor = Color.White;

						btPending.BackgroundColor = Color.Transparent;
						btPending.TextColor = AppMasterStyle.ColorBtnDeselectBlue;

						btChallenges.BackgroundColor = Color.Transparent;
						btChallenges.TextColor = AppMasterStyle.ColorBtnDeselectBlue;
					}
				});


			btPending.Command = new Command (async () => 
				{
					if (IsEnabled)
					{
						moveListView ('P');

						btPending.BackgroundColor = Color.FromHex ("2C97DE");
						btPending.TextColor = Color.White;

						btJoined.BackgroundColor = Color.Transparent;
						btJoined.TextColor = AppMasterStyle.ColorBtnDeselectBlue;

						btChallenges.BackgroundColor = Color.Transparent;
						btChallenges.TextColor = AppMasterStyle.ColorBtnDeselectBlue;
					}
				});

			#region Positioning the controls

			grid = new Grid ()
			{ 
				RowDefinitions = 
				{           
					new RowDefinition { Height = new GridLength (1, GridUnitType.Star) },
				},
				ColumnDefinitions = 
				{
					new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },	
					new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
					new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
				}, 
				ColumnSpacing = 0,
				Padding = new Thickness (5, 5)
			};	

			grid.Children.Add (btChallenges, 0, 0);
			grid.Children.Add (btJoined, 1, 0);
			grid.Children.Add (btPending, 2, 0); 

			//adding the template cell for the different buttons
			lstViewContent.ItemTemplate = getCellDataTemplate ();

			Content = new StackLayout () { 
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Orientation = StackOrientation.Vertical,
				Children = { grid, boxLine, lstViewContent }
			};

			#endregion
		}

		#region Cell Selection

		/// <summary>
		/// Rows whose item is not a BetVM or has a blank bet id, such as placeholder rows, are only
		/// deselected; others open ManageBetPage. The selection is cleared either way, so the same
		/// row can be tapped again.
		/// </summary>
		private async void LstViewContent_ItemTapped (object sender, ItemTappedEventArgs e)
		{
			var app = e.Item as BetVM;

			//Check if there's any bet for this challenge
			if (app == null || 
				string.IsNullOrWhiteSpace (app.Bet.Id))
			{
				lstViewContent.SelectedItem = null;       /* deselect current item */
				return;
			}

			var manageBetView = new ManageBetPage (app);
			await NavigationHelper.SetDetailPageAsync (manageBetView, NavTransitionStyle.Push);

			lstViewContent.SelectedItem = null;       /* deselect current item */
		}

		#endregion Cell Selection
		#region MoveToList & Animation

		/// <summary>
		/// Tapping the tab that is already selected does nothing. Otherwise the buttons are locked,
		/// the new character is stored, and the list fades out while sliding down by its own
		/// height. Only the slide is awaited, so the lock lasts about kFadeSpeedMS. The list stays
		/// hidden until the Data handler in the constructor fades it back.
		/// </summary>
		public async void moveListView (char buttonPressed)
		{
			//this method active each time the button is clicked 
			//it avoids clicking on the same button (waste of resources)
			if (challengeVM.ButtonSelected != buttonPressed)
			{
				IsEnabled = false;
				challengeVM.ButtonSelected = buttonPressed;
					lstViewContent.FadeTo(0, kFadeSpeedMS, Easing.SinIn);
				await lstViewContent.TranslateTo(0, lstViewContent.Height, kFadeSpeedMS, Easing.SinIn);	/* disappear */
				IsEnabled = true;
			}
			
		}

		#endregion

		/// <summary>
		/// Runs the Joined tab's command as if it were tapped, so it is ignored while IsEnabled is
		/// false.
		/// </summary>
		public void SetJoinChallenge ()
		{
            btJoined.Command.Execute (btJoined.CommandParameter);
		}

		public class temporal
		{
			public temporal()
			{
			}

			public string imageIcon{
				get;
				set;
			}
			public string lstTextContent{
				get;
				set;
			}
		}

		#region Data Source

		/// <summary>
		/// Method to get the DataTemplate based on the current Challenge Page Mode:
		/// - My Challenges,
		/// - Joined and
		/// - Pending
		/// </summary>
		/// <returns>The cell data template.</returns>
		private DataTemplate getCellDataTemplate ()
		{
			// Maps the tab character to a cell type. Any other character falls back to an
			// empty-state cell fixed to 'C'.
			DataTemplate result;

			switch (challengeVM.ButtonSelected) 
			{
			//For MyChallenges
			case 'C':
				result = new DataTemplate (() => 
					{ 
						return new MyChallengeCell (); 
					});
				break;
			//For Joined
			case 'J':
				result = new DataTemplate (() => 
					{ 
						return new JoinedChallengeCell (); 
					});
				break;

			//For Pending
			case 'P':
				result = new DataTemplate (() => 
					{ 
						// Only Pending cells get the accept and deny commands, which is how those
						// actions reach a row.
						return new PendingChallengeCell (acceptCommand, denyCommand); 
					});
				break;
			default:
				result = new DataTemplate (() => 
					{ 
						return new NoChallengeCell ('C', true, false); 
					});
				break;
			}

			return result;
		}

		/// <summary>
		/// Keeps the tab row at least as tall as the buttons measured when the page appears.
		/// </summary>
		protected override void OnAppearing ()
		{
			grid.MinimumHeightRequest = btChallenges.Height;
		}
		#endregion Data Source
	}
}
