/*
 * Shows a list of followers the user can pick as invitees for a private challenge, and binds its
 * title, buttons and invitee text to a CreateChallengeViewModel. Assigning ViewModel makes it the
 * BindingContext, points its Page at this page and hooks the followers paging view model's
 * refresh, property-change and item-appearing events to the list. OnDisappearing calls Detatch,
 * which restores the previous Page, saves and clears CanCreatePrivate and unhooks those events;
 * OnAppearing hooks them again and restores the flag. Tapping a follower passes its customer to
 * the view model and then clears the selection.
 */
using System;

using Xamarin.Forms;
using NorneRix.DataObjects;
using NorneRix.Framework;

using ImageCircle.Forms.Plugin.Abstractions;

using XLabs.Forms.Controls;

namespace NorneRix.App
{
    public class PostPrivateChallengePage : ContentPage
    {
		Page previousPage;
        CreateChallengeViewModel _viewModel;
        bool detached;
        bool couldCreatePrivate;

        #region ViewSetup
        public PostPrivateChallengePage()
        {
            // Layout creates every control property, so it must run before any SetBinding call
            // below.
            Layout();

            TitleLabel.SetBinding(Label.TextProperty, "Title");
            FriendsButton.SetBinding(VisualElement.BackgroundColorProperty, "FriendsButtonBackgroundColor");
            FriendsButton.SetBinding(Button.TextColorProperty, "FriendsButtonTextColor");
            FriendsButton.SetBinding(Button.CommandProperty, "FriendSelectedCommand");
            FriendContactList.ItemTemplate = new DataTemplate(typeof(StyledCustomerImageCell));
            CreateChallengeButton.SetBinding(Button.CommandProperty, "CreateBetCommand");
			CreateChallengeButton.SetBinding (Button.TextProperty, "CreatePrivateButtonText");
            InviteesListLabel.SetBinding(Label.TextProperty, "InviteesListText");
            FriendContactList.ItemSelected += (sender, e) =>
            {
                CustomerViewModel customerViewModel = e.SelectedItem as CustomerViewModel;
                if (customerViewModel != null)
                {
                    CustomerLight customer = customerViewModel.Customer;
                    // FriendSelected receives the tapped customer, and the view model's resulting
                    // InviteFriend value is then copied onto the row's view model.
                    ViewModel.FriendSelected(customer);
                    customerViewModel.InviteFriend = ViewModel.InviteFriend;
                    // Clearing the selection lets the same friend be tapped again; the
                    // ItemSelected this raises carries a null item, which the check above skips.
                    FriendContactList.SelectedItem = null;
                }
            };
        }

        public CreateChallengeViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                // Handlers from the previous view model are removed first so it no longer drives
                // this list; the new value must not be null, since it is dereferenced right after
                // assignment.
                if (_viewModel != null)
                {
                    ViewModel.FollowersViewPagingVM.OnUIRefreshed -= ViewModel_FollowersViewPagingVM_OnUIRefreshed;
                    // A freshly created delegate still removes the earlier subscription because
                    // delegates compare equal by target and method.
                    ViewModel.FollowersViewPagingVM.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ViewModel_FollowersViewPagingVM_PropertyChanged);
                    FriendContactList.ItemAppearing -= ViewModel.FollowersViewPagingVM.HandleItemAppearing;
                }

                _viewModel = value;
                detached = false;
                _viewModel.FollowersViewPagingVM.IsFriendSelected = true;
                BindingContext = _viewModel;

                // The view model's Page points at this page while it is shown, and the prior page
                // is kept so Detatch can put it back.
                previousPage = ViewModel.Page;
                ViewModel.Page = this;
                ViewModel.FollowersViewPagingVM.OnUIRefreshed += ViewModel_FollowersViewPagingVM_OnUIRefreshed;
                ViewModel.FollowersViewPagingVM.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_FollowersViewPagingVM_PropertyChanged);
                FriendContactList.ItemAppearing += ViewModel.FollowersViewPagingVM.HandleItemAppearing;
                FriendContactList.ItemsSource = ViewModel.FollowersViewPagingVM.Data;


            }
        }


        private void ViewModel_FollowersViewPagingVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to Data reassigns ItemsSource, so the list shows the new collection
            // object; other property changes are ignored.
            if (e.PropertyName == "Data")
            {
                var customers = ViewModel.FollowersViewPagingVM.Data;
                FriendContactList.ItemsSource = customers;
            }
        }

        void ViewModel_FollowersViewPagingVM_OnUIRefreshed(object sender, EventArgs e)
        {
            // Stops the list's pull-to-refresh indicator once the paging view model reports that
            // its refresh has finished.
            FriendContactList.EndRefresh();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The detached flag keeps this from running on the first appearance after the setter,
            // which already subscribed, so handlers are not attached twice.
            if (detached && ViewModel != null)
            {
                detached = false;
                previousPage = ViewModel.Page;
                ViewModel.Page = this;
                // Restores the CanCreatePrivate value saved by Detatch, which cleared it while the
                // page was hidden.
                ViewModel.CanCreatePrivate = couldCreatePrivate;
                ViewModel.FollowersViewPagingVM.OnUIRefreshed += ViewModel_FollowersViewPagingVM_OnUIRefreshed;
                ViewModel.FollowersViewPagingVM.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_FollowersViewPagingVM_PropertyChanged);
                FriendContactList.ItemAppearing += ViewModel.FollowersViewPagingVM.HandleItemAppearing;
                FriendContactList.ItemsSource = ViewModel.FollowersViewPagingVM.Data;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Detatch();
        }
        private void Detatch()
        {
			detached = true;
			// Example: if CanCreatePrivate is true on leaving, the view model sees false while
			// another page is shown and true again when this page reappears.
			couldCreatePrivate = ViewModel.CanCreatePrivate;
			ViewModel.Page = previousPage;
			ViewModel.CanCreatePrivate = false;
            ViewModel.FollowersViewPagingVM.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ViewModel_FollowersViewPagingVM_PropertyChanged);
            ViewModel.FollowersViewPagingVM.OnUIRefreshed -= ViewModel_FollowersViewPagingVM_OnUIRefreshed;
            FriendContactList.ItemAppearing -=  ViewModel.FollowersViewPagingVM.HandleItemAppearing;
        }

        Label InviteesListLabel { get; set; }
        Label TitleLabel { get; set; }
        Button FriendsButton { get; set; }
        ListView FriendContactList { get; set; }
        Button CreateChallengeButton { get; set; }
        /// <summary>
        /// Builds the page from top to bottom: title, followers button, friend list, and a silver
        /// footer holding the invitees text and the create button.
        /// </summary>
        public void Layout()
        {
            TitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = 24,
            };

            var TopLayout = new StackLayout
            {
                Children = { TitleLabel },
                HeightRequest = 40,
            };

            // Wager buttons

            CreateChallengeButton = new Button
            {
                FontSize = 19,
                BorderRadius = 5,
                TextColor = Color.White,
				BackgroundColor = Color.FromHex("2C97DE"),
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            FriendsButton = new Button
            {
                Text = "Followers",
                FontSize = 16,
                BorderRadius = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            FriendContactList = new ListView();
            InviteesListLabel = new Label
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
            };
            var InviteesListLayout = new StackLayout
            {
                Children = { InviteesListLabel,CreateChallengeButton},
                Padding = new Thickness(10, 10),
                BackgroundColor = Color.Silver,
            };

            var FriendButtonLayout = new StackLayout
            {
                Children = { FriendsButton },
                Padding = new Thickness(10, 10),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Add buttons to root layout
            var RootLayout = new StackLayout
            {
                Children = { TopLayout, FriendButtonLayout, FriendContactList, InviteesListLayout },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Content = RootLayout;
        }
        #endregion
    }
}
