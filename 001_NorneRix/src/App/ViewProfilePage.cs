/*
 * A profile screen for one customer: a header with avatar, follow button, website, follower counts
 * and a Challenges/Responses toggle, above a pull-to-refresh list of that customer's bets. The
 * constructor wires two view models and builds the header through Layout, but the list is created
 * only on the first SizeChanged, once the page width is known, so every handler that touches
 * ListView checks it for null first. Pull-to-refresh runs the paging refresh and the customer
 * refresh together, and the spinner stops only after both finish. An empty result is shown as one
 * placeholder row drawn with a different cell template.
 */
using System;
using System.IO;
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.DataObjects;
using ImageCircle.Forms.Plugin.Abstractions;



namespace NorneRix.App
{
        public class ViewProfilePage : ContentPage
        {
            /// <summary>
            /// Header bindings point at this view model; it wraps the same customerVM passed to the
            /// constructor.
            /// </summary>
            private ProfileViewModel profileViewModel;
            /// <summary>
            /// Supplies the list rows (Data), the Challenges/Responses switch (ShowEntries) and the
            /// paging handlers the list is wired to.
            /// </summary>
            private ProfileViewPagingVM profileDataVM;
            private CustomerViewModel customerVM;
            /// <summary>
            /// Null until the first SizeChanged.
            /// </summary>
            protected FormsContentFeedListView ListView {get;set;}
            /// <summary>
            /// Holds the activity indicator and sits under the list in the same grid cell.
            /// </summary>
            protected ContentView DefaultView{get;set;}
            /// <summary>
            /// True when the shown customer has the same Id as AppMain.Customer; passed to the
            /// empty-state cell.
            /// </summary>
            bool IsCurrentUser;
            /// <summary>
            /// Together with profileRefreshing, tracks the two halves of a pull-to-refresh so
            /// EndRefresh is called only when neither is still running.
            /// </summary>
            bool pagingVMRefreshing;
            bool profileRefreshing;
            /// <summary>
            /// Set in OnAppearing and cleared in OnDisappearing, so HandleSizeChanged knows whether
            /// to attach the tap handler itself.
            /// </summary>
            bool isShown;
            ActivityIndicator indicator;
            CircleImage profileImage;
            Label lblUser;
            Image verified;
            FormsFontButton url;
            View Header;
            View groupHeader;

            /// <summary>
            /// With no argument, shows the signed-in customer's profile.
            /// </summary>
            public ViewProfilePage() : this(AppMain.CustomerViewModel)
            {
            }

            public ViewProfilePage (CustomerViewModel customerVM)
            {
                IsCurrentUser = true;
                if (AppMain.Customer.Id != customerVM.Id)
                    IsCurrentUser = false;

                this.Title = "Profile";
                this.customerVM = customerVM;
                // The refresh is started but not awaited, so the rest of the constructor runs
                // before it finishes.
                customerVM.RefreshAsync(); 
                this.profileViewModel = new ProfileViewModel(customerVM);
                this.BindingContext = profileViewModel;
                this.profileDataVM = new ProfileViewPagingVM (customerVM);
                // End of the paging refresh. If the customer refresh is still running, the spinner
                // stays and the RefreshCommand stops it later; the null check covers events raised
                // before the list exists.
                this.profileDataVM.OnUIRefreshed += (s,e)=>{
                    pagingVMRefreshing = false;
                    if(!profileRefreshing && ListView != null){
                        ListView.EndRefresh ();
                    }
                };
                
                this.profileDataVM.PropertyChanged += (s,e) => {
                    // Runs only when Data is replaced by a different collection instance, not when
                    // the list already shows it.
                    if (e.PropertyName == "Data" && ListView != null && ListView.ItemsSource != profileDataVM.Data) {
                        // An empty collection gets the empty-state template plus one placeholder
                        // BetVM, so the list has a row to draw that cell in.
                        if (profileDataVM.Data.Count == 0) {
                            ListView.ItemTemplate = new DataTemplate (CreateEmptyCell);
                            profileDataVM.Data.Add(new BetVM(BetType.Normal));
                        } else {
                            // The new rows first: the old ones may hold the placeholder, which the
                            // bet cell can't show.
                            ListView.ItemsSource = profileDataVM.Data;
                            ListView.ItemTemplate = new DataTemplate (createCell);
                        }
                        // In both branches the list ends up on the current Data instance, which
                        // also makes the check at the top false for later notifications about the
                        // same collection.
                        ListView.ItemsSource = profileDataVM.Data;
                    }
                };

                Layout ();

                this.SizeChanged += HandleSizeChanged;
                
            }

            void HandleSizeChanged (object sender, EventArgs e)
            {
                // Detaching first means the list and page content are built only once, on the
                // first size change.
                this.SizeChanged -= HandleSizeChanged;
                // RowHeight equals the page width, so rows are square: at width 375 each row is
                // 375 units tall.
                this.ListView = new FormsContentFeedListView () 
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.Transparent,
                    RowHeight = (int)this.Width,
                    SeparatorVisibility = SeparatorVisibility.None,

                };
                // Same empty-versus-filled choice as in the Data handler, for whatever Data holds
                // when the list is first built.
                if (profileDataVM.Data.Count == 0) {
                    this.ListView.ItemTemplate = new DataTemplate (CreateEmptyCell);
                    profileDataVM.Data.Add(new BetVM(BetType.Normal));
                } else {
                    this.ListView.ItemTemplate = new DataTemplate (createCell);
                }
                this.ListView.ItemsSource = profileDataVM.Data;
                this.ListView.ItemAppearing += profileDataVM.HandleItemAppearing;
                // If OnAppearing already ran while ListView was null, it could not attach the tap
                // handler, so it is attached here.
                if (isShown) {
                    this.ListView.ItemTapped += HandleListViewItemTapped;
                    this.ListView.ShouldAutoPlayVideos = true;
                }
                // Both flags are set before either refresh starts. If the customer refresh ends
                // first, pagingVMRefreshing is still true and nothing happens here; the
                // OnUIRefreshed handler then ends the spinner. If paging ends first, that handler
                // sees profileRefreshing and waits, and this line ends it.
                this.ListView.RefreshCommand = new Command (async()=>{
                    this.pagingVMRefreshing = true;
                    this.profileRefreshing = true;
                    this.profileDataVM.PullToRefreshCommand.Execute(null);
                    await customerVM.RefreshAsync();
                    this.profileRefreshing = false;

                    if(!pagingVMRefreshing){
                        this.ListView.EndRefresh ();
                    }
                });
                this.ListView.IsPullToRefreshEnabled = true;

                // Header is the view Layout built, so Layout must have run before this; the
                // constructor calls it first.
                this.ListView.Header = this.Header;
                this.Header.BindingContext = profileViewModel;
                // groupHeader sits inside Header, but its context is set explicitly as well.
                this.groupHeader.BindingContext = profileViewModel;

                this.DefaultView = GetDefaultView();

                var cv = new Grid {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };
                // Both children share cell 0,0. The list is added second, so it is drawn over the
                // default view with the indicator.
                cv.Children.Add (this.DefaultView,0,0);
                cv.Children.Add (this.ListView,0,0);

                var sl = new StackLayout{HorizontalOptions = LayoutOptions.FillAndExpand,VerticalOptions = LayoutOptions.FillAndExpand,BackgroundColor=Color.Transparent,Spacing=0,Padding=new Thickness(0)};
                sl.Children.Add (cv);

                this.Content = sl;
               
            }



            async void HandleListViewItemTapped (object sender, ItemTappedEventArgs e)
            {
                BetVM bet = e.Item as BetVM;

                // Clearing the selection removes the highlight, so the same row can be tapped
                // again.
                ListView.SelectedItem = null;

                // Only bets not yet completed open ManageBetPage; taps on completed bets, or on
                // items that are not BetVM, do nothing.
                if (bet != null && bet.Bet.Status != BetStatus.Completed){
                    // Autoplay stops before navigating; OnAppearing turns it back on when this
                    // page returns.
                    ListView.ShouldAutoPlayVideos = false;
                    var viewManageBetPage = new ManageBetPage(bet);
                    await NavigationHelper.SetDetailPageAsync (viewManageBetPage, NavTransitionStyle.Push);
                }
            }
                
            
            /// <summary>
            /// The tap handler is attached here and removed in OnDisappearing so it is never
            /// attached twice. ListView is set in HandleSizeChanged, which attaches the handler
            /// itself if the page appeared before the first size change.
            /// </summary>
            protected override void OnAppearing ()
            {
                isShown = true;
                if (ListView != null) {
                    ListView.ItemTapped += HandleListViewItemTapped;
                    ListView.ShouldAutoPlayVideos = true;
                }
                // Header values are also bound; setting them here shows the view model's current
                // values as soon as the page appears.
                this.profileImage.Source = profileViewModel.AvatarSource;
                url.Text = profileViewModel.Website;
                lblUser.Text = profileViewModel.Name;

                // Started on every appearance, without waiting, so returning from the edit or
                // follow pages reloads the customer.
                customerVM.RefreshAsync();

                base.OnAppearing ();
            }

            protected override void OnDisappearing ()
            {
                // Detaching here keeps the tap handler from being added twice when the page
                // appears again.
                isShown = false;
                if (ListView != null) {
                    ListView.ItemTapped -= HandleListViewItemTapped;
                    ListView.ShouldAutoPlayVideos = false;
                }

                base.OnDisappearing ();
            }

            private Cell createCell()
            {
                // The cell width is the page width at the moment the cell is made.
                var cell = new ChallangeContentCell () { WidthRequest = this.Width };
                return cell;
            }

            private Cell CreateEmptyCell()
            {
                // IsCurrentUser and ShowEntries are read when each cell is made, so the cell
                // reflects whichever tab was active then.
                var cell = new NoChallengeCell ('C', IsCurrentUser, profileDataVM.ShowEntries);

                return cell;
            }

            private ContentView GetDefaultView()
            {
                var activitySL = new StackLayout { BackgroundColor = Color.Transparent};

                // Stored in the indicator field; it is created not running.
                indicator = new ActivityIndicator { Color = AppMasterStyle.NewsfeedActivityColor, IsRunning = false };
                activitySL.Children.Add (indicator);

                return new ContentView { 
                    Content = activitySL, 
                    HorizontalOptions = LayoutOptions.FillAndExpand, 
                    VerticalOptions = LayoutOptions.Center, 
                    BackgroundColor = Color.Transparent};
            }

            public void Layout()
            {
                 BackgroundColor = Color.White;
                                        
                // The Settings item, which opens EditProfilePage on the same profile view model,
                // is added only on the signed-in customer's own profile.
                if (customerVM.Id == AppMain.Customer.Id) {
                    var setting = new ToolbarItem{
                        Text = "Settings",
                        Icon = (FileImageSource)"slidermenu_settings_icon",
                    };

                    setting.Clicked += (sender, e) => {
                        NavigationHelper.SetDetailPageAsync (new EditProfilePage (profileViewModel), NavTransitionStyle.Push);
                    };
                    ToolbarItems.Add (setting);
                }
                //profile pic

                profileImage = new CircleImage(){VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center,HeightRequest=74,WidthRequest=74,Aspect = Aspect.AspectFill,
                Source = ResourceHelper.GetImageName("profile", "profile_blankimage", ".png")};
                // The blank image set above shows until the binding supplies AvatarSource.
                profileImage.SetBinding(Image.SourceProperty, "AvatarSource");
            
                // Two equal star columns around an auto column keep the avatar in the middle
                // column centred whether or not the follow button fills the right one.
                var title = new Grid{HorizontalOptions=LayoutOptions.CenterAndExpand,ColumnSpacing=12,Padding = new Thickness(0),
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition 
                        { 
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition 
                        {
                            Width = new GridLength(1, GridUnitType.Star) 
                        }
                    }
                };

                // Its text comes from FollowText; its command is set further down.
                var btFollow = new FormsFontButton{VerticalOptions = LayoutOptions.Center,HorizontalOptions = LayoutOptions.Center, Style = AppMasterStyle.ProfileFollowButtonStyle };

                btFollow.SetBinding(Button.TextProperty, "CustomerViewModel.FollowText");
                title.Children.Add (profileImage, 1, 0);
                if (profileViewModel.CustomerViewModel.Customer.Id != AppMain.Customer.Id) {//only show follow button for the other ones not myself.
                    title.Children.Add (btFollow, 2, 0);
                }

                this.lblUser = new FormsLabel(){VerticalOptions = LayoutOptions.Fill,HorizontalOptions = LayoutOptions.CenterAndExpand,Style = AppMasterStyle.ProfileNameStyle};

                this.verified = new Image{Source = new FileImageSource 
                            { File = ResourceHelper.GetImageName("profile", "verified", ".png") },};

                // The website is shown as a button so it can be tapped; IsEnabled follows
                // HasWebsite.
                url = new FormsFontButton();
                url.Style = AppMasterStyle.ProfileUrlStyle;
                url.SetBinding(Button.TextProperty, "CustomerViewModel.Website");
                url.SetBinding(Button.IsEnabledProperty, "CustomerViewModel.HasWebsite");//so its not clickable unless the  website exists.
                url.Clicked += (s,e)=>{
                    // The handler checks HasWebsite again itself before opening the web view.
                    if(!profileViewModel.CustomerViewModel.HasWebsite)
                        return;
                    var wv = new WebView();
                    string urltext = profileViewModel.CustomerViewModel.Website;
                    if(!urltext.Contains("http:") && !urltext.Contains("https:")){
                        urltext = string.Format("http://{0}", urltext);
                    }
                    wv.Source = urltext;
                    // The page title is the website value as stored, not the prefixed address.
                    var vp = new ContentPage(){Title=profileViewModel.CustomerViewModel.Website, Content = wv};
                    NavigationHelper.SetDetailPageAsync (vp, NavTransitionStyle.Push);
                };

                this.lblUser.SetBinding(Label.TextProperty, "CustomerViewModel.Name");
                this.verified.SetBinding (IsVisibleProperty, "CustomerViewModel.ShowVerified");

                var nameSL = new StackLayout () {Orientation=StackOrientation.Horizontal,HorizontalOptions=LayoutOptions.CenterAndExpand,Spacing=5,Padding = new Thickness(0)};
                nameSL.Children.Add (lblUser);
                nameSL.Children.Add (verified);
            
                var followersLabel = new FormsLabel (){VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.EndAndExpand,HeightRequest=25,YAlign=TextAlignment.Center};
                // The hud covers the follow call and is hidden after the await, whether or not
                // Follow throws.
                btFollow.Command = new Command (async (parameter) => {            
                    var hudService = DependencyService.Get<IHudService>();
                    hudService.ShowHud("Loading...");
               
                    try {
                        await profileViewModel.CustomerViewModel.Follow();
                    } finally {
                        hudService.HideHud();
                    }

                });

                // Tapping the follower count opens a modal list of this customer's followers; the
                // following label below does the same with CustomerKind.Following.
                followersLabel.GestureRecognizers.Add (new TapGestureRecognizer () {              
                    NumberOfTapsRequired = 1,
                    Command = new Command(async(e) => 
                        {
                            var followersPage = new FollowPage(customerVM.Customer, CustomerKind.Follower);
                            await NavigationHelper.PushModalAsync (followersPage);
                        })
                });

                var followingLabel = new FormsLabel (){VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, HeightRequest = 25,YAlign=TextAlignment.Center};
                followingLabel.GestureRecognizers.Add (new TapGestureRecognizer () {              
                    NumberOfTapsRequired = 1,
                    Command = new Command(async(e) => 
                        {
                            var followersPage = new FollowPage(customerVM.Customer, CustomerKind.Following);
                            await NavigationHelper.PushModalAsync (followersPage);
                        })
                });

                followersLabel.SetBinding (Label.FormattedTextProperty, "CustomerViewModel.FollowersString"); 
                followingLabel.SetBinding (Label.FormattedTextProperty, "CustomerViewModel.FollowingString");            
                                     
                // The centre auto column holds a 1-unit-wide coloured divider in a 23-unit row,
                // with followers to its left and following to its right.
                var col = new Grid{HorizontalOptions=LayoutOptions.Center,ColumnSpacing=15,Padding = new Thickness(0),
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition 
                        { 
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition 
                        {
                            Width = new GridLength(1, GridUnitType.Star) 
                        }
                    },
                    RowDefinitions=
                    {
                        new RowDefinition { Height = new GridLength (23)}
                    }
                };
                col.Children.Add (new StackLayout () { Orientation=StackOrientation.Horizontal,HorizontalOptions = LayoutOptions.End,
                    Children=
                    {
                        followersLabel
                    }
                }, 0, 0);
                col.Children.Add (new ContentView () { WidthRequest = 1, BackgroundColor = Color.FromHex ("2C97DE") }, 1, 0);
                col.Children.Add (new StackLayout () { Orientation=StackOrientation.Horizontal,HorizontalOptions=LayoutOptions.Start,
                    Children=
                    {
                        followingLabel
                    }
                }, 2, 0);

                // Neither this line nor entriesLine is added to any layout below.
                var challengesLine = new BoxView (){Color = Color.FromRgb (194, 194, 194), HeightRequest = 1};

                var btChallenges = new FormsFontButton {VerticalOptions = LayoutOptions.FillAndExpand,HorizontalOptions = LayoutOptions.FillAndExpand, Text = "Challenges", FontSize = 17 };
                var btEntries = new FormsFontButton {VerticalOptions = LayoutOptions.FillAndExpand,HorizontalOptions = LayoutOptions.FillAndExpand, Text = "Responses", FontSize = 17 };        

                btChallenges.Style = AppMasterStyle.ProfileSelectedButtonStyle;
                btEntries.Style = AppMasterStyle.ProfileUnselectedButtonStyle;


                // The two commands set ShowEntries to opposite values and swap the selected
                // colours by hand, overriding the styles set just above.
                btChallenges.Command = new Command (() => {
                    this.profileDataVM.ShowEntries = false;
                    btChallenges.BackgroundColor = Color.FromHex ("2C97DE");
                    btChallenges.TextColor = Color.White;
                    btEntries.BackgroundColor = Color.Transparent;
                    btEntries.TextColor = AppMasterStyle.ColorBtnDeselectBlue;
                });

                btEntries.Command = new Command (() => {
                    this.profileDataVM.ShowEntries = true;
                    btEntries.BackgroundColor = Color.FromHex ("2C97DE");
                    btEntries.TextColor = Color.White;
                    btChallenges.BackgroundColor = Color.Transparent;
                    btChallenges.TextColor = AppMasterStyle.ColorBtnDeselectBlue;
                });                

                var buttons = new Grid 
                { 
                    HorizontalOptions=LayoutOptions.FillAndExpand,
                    VerticalOptions=LayoutOptions.Center, 
                    RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                    ColumnDefinitions = {new ColumnDefinition 
                        { 
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                        new ColumnDefinition 
                        { 
                            Width = new GridLength(1, GridUnitType.Star)
                        }},
                    Padding=0,
                    RowSpacing=16
                    };
                buttons.Children.Add (btChallenges, 0, 0);
                buttons.Children.Add (btEntries, 1, 0);

                var entriesLine = new BoxView (){Color = Color.FromRgb (194, 194, 194), HeightRequest = 1};

                // The tab buttons are wrapped in their own container, which gets its own binding
                // context in HandleSizeChanged.
                this.groupHeader = new StackLayout{ Children = { buttons } , Padding = new Thickness(0),BackgroundColor = Color.Transparent };

                var background = new Grid{Padding = new Thickness(0)};

                // The background image and headerSL share cell 0,0, so the image is drawn behind
                // the whole header.
                background.Children.Add (             
                    new Image { 
                        Source = new FileImageSource { File = ResourceHelper.GetImageName("profile", "bg", ".png") },
                        HorizontalOptions=LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.FillAndExpand,Aspect=Aspect.Fill},
                    0,0);

                // Spacing is 0, so the 13-unit BoxViews provide the vertical gaps, and the 1-unit
                // grey BoxView draws the rule above the tab buttons.
                var headerSL = new StackLayout{Padding=new Thickness(15,13,15,10),Spacing=0,Children={
                    title,
                    new BoxView(){HeightRequest=13},
                    nameSL,
                    url,
                    new BoxView(){HeightRequest=13},
                    col,
                    new BoxView(){HeightRequest=13},
                    new BoxView(){HeightRequest=1,Color = Color.FromRgb (191, 191, 191)},
                    new BoxView(){HeightRequest=13},
                    groupHeader
                }};

                background.Children.Add (headerSL,0,0);
                // Stored here and attached as the list header once the list exists in
                // HandleSizeChanged.
                this.Header = background;

            }




        }
    }
