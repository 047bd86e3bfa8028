/*
 * Builds a page for editing first and last name, bound two-way to the profile view model, with
 * Save running ChangeNameCommand. The view model's Saved flag controls back navigation: it is
 * cleared each time the page appears. A back press that finds it still false sets it and pops the
 * detail page through NavigationHelper. The constructor must call Layout before binding, because
 * Layout creates the entries and button.
 */
using System;
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class ChangeNamePage : ContentPage
	{
		protected ProfileViewModel ViewModel { get; set; }
		protected Entry FirstNameEntry { get; set; }
		protected Entry LastNameEntry { get; set; }
		protected Xamarin.Forms.Button SaveButton { get; set; }

		public ChangeNamePage (ProfileViewModel viewModel)
		{
			this.Title = "Edit Username";

			ViewModel = viewModel;
			this.BindingContext = ViewModel;

			Layout ();

			FirstNameEntry.SetBinding (Entry.TextProperty, "FirstName", BindingMode.TwoWay);
			LastNameEntry.SetBinding (Entry.TextProperty, "LastName", BindingMode.TwoWay);
			SaveButton.SetBinding (Button.CommandProperty, "ChangeNameCommand");

		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
            // Resetting on each appearance means a page shown again starts out unsaved, even if an
            // earlier visit saved.
            ViewModel.Saved = false;
		}

        protected override bool OnBackButtonPressed()
        {
            // ViewWillDisapear is async void, so the pop it starts is not awaited; the base back
            // handling runs right after the flag is set.
            ViewWillDisapear();

            return base.OnBackButtonPressed();
        }

        protected async virtual void ViewWillDisapear()
        {
            // Saved is set to true before the await, so a second back press during the pop sees
            // true and does not pop again.
            if (ViewModel.Saved == false)
            {
                ViewModel.Saved = true;
                await NavigationHelper.PopDetailPageAsync();
            }
        }

		public  void Layout()
		{
			FirstNameEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "First Name",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
			};

			StackLayout FirstNameStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					FirstNameEntry
				}
			};

			LastNameEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Last Name",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
			};

			StackLayout LastNameStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					LastNameEntry
				}
			};

			Image separatorOneImage = GetSeparatorImage ();
			Image separatorTwoImage = GetSeparatorImage ();

			SaveButton = new Xamarin.Forms.Button { 
				Text = "Save", 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ChangePasswordButtonStyle
			};

			// No Spacing is set here, so this stack keeps its default gap between rows, unlike the
			// email and password pages.
			StackLayout SettingsLayout = new StackLayout {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = {
					FirstNameStack,
					separatorOneImage,
					LastNameStack,
					separatorTwoImage,
					new StackLayout {
						VerticalOptions = LayoutOptions.FillAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand, 
						Padding = new Thickness{ Left = 22, Top = 50, Right = 22, Bottom = 0 },
						Children = {
							SaveButton
						}
					}
				}
			};


			this.Content = SettingsLayout;
		}

		/// <summary>
		/// Each call returns a new Image because a Xamarin.Forms view can have only one parent, so
		/// each separator row needs its own instance.
		/// </summary>
		Image GetSeparatorImage()
		{
			return new Image
			{
				Aspect = Aspect.Fill,
				HeightRequest = 1, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Source = ImageSource.FromFile ("profile_separator")
			};
		}
	}
}
