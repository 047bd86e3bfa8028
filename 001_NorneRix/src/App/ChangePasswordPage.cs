/*
 * Builds a page for changing the password, with three masked entries bound two-way to
 * CurrentPassword, NewPassword and CurrentPasswordConfirm on the profile view model. Save runs
 * ChangePasswordCommand through its binding. Pressing return in the confirm entry instead calls
 * ChangePassword on the view model directly. The constructor sets the binding context, builds the
 * controls through Layout, and only then attaches the bindings and the Completed handler, since
 * the entries do not exist before Layout.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class ChangePasswordPage : ContentPage
	{
		protected Entry CurrentPassEntry { get; set; }
		protected Entry NewPassEntry { get; set; }
		protected Entry ConfirmNewPassEntry { get; set; }
		protected Xamarin.Forms.Button SaveButton { get; set; }

		public ChangePasswordPage (ProfileViewModel viewModel)
		{
			this.Title = "Change Password";

			this.BindingContext = viewModel;

			// Layout creates every entry and the button, so it has to run before any SetBinding
			// call or event hookup below.
			Layout ();

			SaveButton.SetBinding (Button.CommandProperty, "ChangePasswordCommand");
			CurrentPassEntry.SetBinding (Entry.TextProperty, "CurrentPassword", BindingMode.TwoWay);
			ConfirmNewPassEntry.SetBinding (Entry.TextProperty, "CurrentPasswordConfirm", BindingMode.TwoWay);
			NewPassEntry.SetBinding (Entry.TextProperty, "NewPassword", BindingMode.TwoWay);

			// The handler captures the viewModel parameter, not BindingContext, so replacing
			// BindingContext later would still call the original view model.
			ConfirmNewPassEntry.Completed += (sender, e) => {
				viewModel.ChangePassword ();
			};
		}

		public  void Layout()
		{
			// IsPassword masks the typed characters; all three entries set it.
			CurrentPassEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Current Password",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
				IsPassword = true
			};

			StackLayout CurrentPassStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					CurrentPassEntry
				}
			};

			NewPassEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "New Password",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
				IsPassword = true
			};

			StackLayout NewPassStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					NewPassEntry
				}
			};

			ConfirmNewPassEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Confirm New Password",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
				IsPassword = true
			};

			StackLayout ConfirmNewPassStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					ConfirmNewPassEntry
				}
			};
				

			Image separatorOneImage = GetSeparatorImage ();
			Image separatorTwoImage = GetSeparatorImage ();
			Image separatorThreeImage = GetSeparatorImage ();

			SaveButton = new Xamarin.Forms.Button { 
				Text = "Save", 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ChangePasswordButtonStyle
			};

			// Children are listed in on-screen order. With zero spacing and padding, each
			// one-pixel separator sits directly under its field, and the Save button's top padding
			// of 30 gives the only gap.
			StackLayout SettingsLayout = new StackLayout {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = 0, 
				Children = {
					CurrentPassStack,
					separatorOneImage,
					NewPassStack,
					separatorTwoImage,
					ConfirmNewPassStack,
					separatorThreeImage,
					new StackLayout {
						VerticalOptions = LayoutOptions.FillAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand, 
						Padding = new Thickness{ Left = 22, Top = 30, Right = 22, Bottom = 0 },
						Children = {
							SaveButton
						}
					}
				}
			};


			this.Content = SettingsLayout;
		}

		/// <summary>
		/// A new Image is built on each call, because the three separators cannot share one view
		/// that has a single parent.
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
