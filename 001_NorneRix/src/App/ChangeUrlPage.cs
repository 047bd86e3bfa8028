/*
 * Builds a page for editing a website link: a text entry, a one-unit-high separator image and a
 * Save button. The entry's text and the button's command are bound by path to the ProfileViewModel
 * passed to the constructor.
 */
using Xamarin.Forms;
using NorneRix.Framework;
namespace NorneRix.App
{
    public class ChangeUrlPage : ContentPage
    {
        /// <summary>
        /// The view model becomes the binding context before Layout runs, so the bindings set
        /// afterwards resolve against it at once.
        /// </summary>
        public ChangeUrlPage(ProfileViewModel viewModel)
        {
            Title = "Edit Link";
            BindingContext = viewModel;

            // Layout must run before the two SetBinding calls because it creates UrlEntry and
            // SaveButton; both properties are null until then.
            Layout();

			// TwoWay writes each edit back to the Website path, so the command can work from the
			// current text without touching the control.
			UrlEntry.SetBinding(Entry.TextProperty, "Website", BindingMode.TwoWay);
			SaveButton.SetBinding(Button.CommandProperty, "ChangeLinkCommand");
        }

		protected Entry UrlEntry { get; set; }
		protected Button SaveButton { get; set; }

		/// <summary>
		/// Layout reassigns UrlEntry, SaveButton and Content, so calling it again would produce
		/// fresh controls without the bindings the constructor adds.
		/// </summary>
		public void Layout()
        {

			UrlEntry = new FormsEntry
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Edit your website link",
				PlaceholderColor = Color.Gray,
				Font = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium,15),
				PlaceholderFont = StyledFont.GetNonScaledFont(StyledFont.FontStyle.Medium,15),
				Style = AppMasterStyle.EditProfileEntryStyle
			};


			var entryStack = new StackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(22, 10),
				Children = { UrlEntry }
			};

			var separatorView = new Image
			{
				Aspect = Aspect.Fill,
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageSource.FromFile("profile_separator")
			};


			SaveButton = new Button
			{
				Text = "Save",
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = AppMasterStyle.ChangeEmailButtonStyle
			};

			// Zero spacing and padding keep the separator flush under the entry stack, and the
			// inner stack's 100-unit top padding sets the gap above Save.
			var masterStack = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = 0,
				Children = 
				{
					entryStack, separatorView,
					new StackLayout
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(22,100,22,0),
                        Children = 
                        {
                            SaveButton
                        }
                    }

				}
			};

            Content = masterStack;
        }
    }


}
