/*
 * Builds a page for editing the profile email. The entry is bound two-way to the view model's
 * Email, and the Save button runs its ChangeEmailCommand. The constructor sets the binding
 * context, builds the controls, then attaches the bindings.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class ChangeEmailPage : ContentPage
	{
		protected Entry EmailEntry { get; set; }
		protected Xamarin.Forms.Button SaveButton { get; set; }

		public ChangeEmailPage (ProfileViewModel viewModel)
		{
			this.Title = "Edit Email";

			this.BindingContext = viewModel;

			// Layout must run before the SetBinding calls because it creates EmailEntry and
			// SaveButton; calling SetBinding first would dereference null properties.
			Layout ();

			EmailEntry.SetBinding (Entry.TextProperty, "Email", BindingMode.TwoWay);
			SaveButton.SetBinding (Button.CommandProperty, "ChangeEmailCommand");
		}

		public  void Layout()
		{
			EmailEntry = new FormsEntry {
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Email",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				PlaceholderFont = StyledFont.GetNonScaledFont (StyledFont.FontStyle.Medium, 15f),
				Style = AppMasterStyle.EditProfileEntryStyle,
			};

			StackLayout EmailStack = new StackLayout {
				VerticalOptions = LayoutOptions.Start, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness (22, 10),
				Children = {
					EmailEntry
				}
			};
				

			Image separatorImage = new Image {
				Aspect = Aspect.Fill,
				HeightRequest = 1, 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Source = ImageSource.FromFile ("profile_separator")
			};

			SaveButton = new Xamarin.Forms.Button { 
				Text = "Save", 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ChangeEmailButtonStyle
			};

			// With zero spacing, the separator sits directly under the entry row, and the top
			// padding of 100 pushes the Save button well below the field.
			StackLayout SettingsLayout = new StackLayout {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = 0, 
				Children = {
					EmailStack,
					separatorImage,
					new StackLayout {
						VerticalOptions = LayoutOptions.FillAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand, 
						Padding = new Thickness{ Left = 22, Top = 100, Right = 22, Bottom = 0 },
						Children = {
							SaveButton
						}
					}
				}
			};


			this.Content = SettingsLayout;
		}
	}
}
