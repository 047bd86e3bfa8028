/*
 * Builds a profile-editing screen that shows the bound view model's name, email and website beside
 * a circular avatar, with thin separator images between rows. Layout creates the views, the
 * constructor binds them to a ProfileViewModel, and SetHandlers attaches tap handlers to the rows.
 * Tapping a text row pushes a sub-page built around the same view model. Tapping the avatar offers
 * camera or gallery and starts a MediaPicker, whose callback writes the chosen image path into the
 * view model's FromFile.
 */
using NorneRix.Framework;
using Xamarin.Forms;
using System;
using Xamarin.Media;

namespace NorneRix.App
{
    public partial class EditProfilePage : ContentPage
    {
        /// <summary>
        /// The same instance becomes the BindingContext and is handed to each sub-page opened by a
        /// row tap.
        /// </summary>
        public ProfileViewModel ProfileViewModel;

        /// <summary>
        /// With no view model supplied, wraps AppMain.CustomerViewModel.
        /// </summary>
        public EditProfilePage() : this(new ProfileViewModel(AppMain.CustomerViewModel))
        {
        }

        public EditProfilePage(ProfileViewModel vm)
        {
            Title = "Edit Profile";
            // Layout must run before the bindings and SetHandlers below, because it creates the
            // labels and row layouts they use; until then those properties are null.
            Layout();
            ProfileViewModel = vm;
            BindingContext = ProfileViewModel;
            // The paths resolve against the view model set just above.
            nameLabel.SetBinding(Label.TextProperty, "Name");
            emailLegendLabel.SetBinding(Label.TextProperty, "Email");
            urlLabel.SetBinding(Label.TextProperty, "WebsiteLabel");
            SetHandlers();
        }

        /// <summary>
        /// Static, so it is shared by every instance of the page; addPhotomethod fetches its own
        /// picker from DependencyService rather than reading this.
        /// </summary>
        public static MediaPicker MediaPicker { get; private set; }

        private void SetHandlers()
        {
            if (MediaPicker != null)
            {
                MediaPicker = DependencyService.Get<MediaPicker>();
            }
            // Each command reads BindingContext when it fires, so the pushed page edits the same
            // object this page is bound to.
            var nameLayoutTapped = new TapGestureRecognizer { Command = new Command(async () => await NavigationHelper.SetDetailPageAsync(new ChangeNamePage(BindingContext as ProfileViewModel), NavTransitionStyle.Push)) };
            var emailLayoutTapped = new TapGestureRecognizer { Command = new Command(async () => await NavigationHelper.SetDetailPageAsync(new ChangeEmailPage(BindingContext as ProfileViewModel), NavTransitionStyle.Push)) };
            var changePasswordTapped = new TapGestureRecognizer {Command = new Command(async () => await NavigationHelper.SetDetailPageAsync(new ChangePasswordPage(BindingContext as ProfileViewModel), NavTransitionStyle.Push))};
            var urlLayoutTapped = new TapGestureRecognizer {Command = new Command(async () => await NavigationHelper.SetDetailPageAsync(new ChangeUrlPage(BindingContext as ProfileViewModel), NavTransitionStyle.Push))};
            var profilePictureTapped = new TapGestureRecognizer { Command = new Command(async () => {
                // Returns the text of the pressed button; any result other than the two option
                // strings, such as Cancel, leads to no action.
                var action = await DisplayActionSheet("Select Image Source", "Cancel", null, "Take Photo", "Camera Roll");
                if (action != null)
                {
                    // "Take" and "Camera" must match the strings compared in addPhotomethod.
                    if (action.Equals("Take Photo")) addPhotomethod("Take");
                    else if (action.Equals("Camera Roll")) addPhotomethod("Camera");
                }}) };
            NameLayout.GestureRecognizers.Add(nameLayoutTapped);
            EmailLayout.GestureRecognizers.Add(emailLayoutTapped);
            ChangePasswordLayout.GestureRecognizers.Add(changePasswordTapped);
            UrlLayout.GestureRecognizers.Add(urlLayoutTapped);
            ProfilePictureLayout.GestureRecognizers.Add(profilePictureTapped);
        }
		
		
		/// <summary>
		/// Used by the iOS callbacks: stores the picked MediaFile's path in the view model's
		/// FromFile.
		/// </summary>
		protected void saveImge(MediaFile pictureItem, Boolean updateOrUpload)
        {
            try
            {
                ProfileViewModel.FromFile = pictureItem.Path;

            }
            catch (Exception)
            {

            }
            finally
			{

			}
        }

		/// <summary>
		/// Used by the Android callbacks, where the picker delivers a path string instead of a
		/// MediaFile; a failure writes its message to the console.
		/// </summary>
		protected void saveImage(string pictureItem)
        {
            try
            {
                ProfileViewModel.FromFile = pictureItem;

            }
            catch (Exception ex)
			{
                Console.WriteLine(ex.Message);
			}
            finally
            {

            }
        }
		
		
		/// <summary>
		/// These four methods are the per-platform targets chosen in the Droid partial; taken and
		/// selected images are stored the same way.
		/// </summary>
		protected void PictureTaken(MediaFile pictureItem)
		{
			saveImge (pictureItem, true);
		}
		protected void PictureTakenString(string pictureItem)
		{
			saveImage (pictureItem);
		}

		protected void PictureSelected(MediaFile pictureItem)
		{
			saveImge (pictureItem, true);
		}
		protected void PictureSelectedString(string pictureItem)
		{
			saveImage (pictureItem);
		}
		
		/// <summary>
		/// Sets the callback command for the chosen mode and then awaits the picker; the image
		/// reaches the page later through that command, not as a result of this method.
		/// </summary>
		protected async void addPhotomethod(string picture)
		{
			var picker = DependencyService.Get<MediaPicker> ();

			if (picture == "Take")
			{
				// A fresh GUID gives each captured photo a distinct file name ending in .jpg.
				picker.File = Guid.NewGuid ().ToString () + ".jpg";
				picker.PictureTakenCommand = new Command (OnPictureTakenCommand);
				await picker.TakePicture ();
			} else if (picture == "Camera")
			{
				picker.PictureSelectedCommand = new Command (OnPictureSelectedCommand);
				await picker.SelectPicture ();
			}
		}

        /// <summary>
        /// These row containers and labels are assigned in Layout, which must run before they are
        /// read.
        /// </summary>
        protected StackLayout NameLayout { get; set; }
        protected StackLayout EmailLayout { get; set; }
        protected StackLayout ChangePasswordLayout { get; set; }
        protected StackLayout UrlLayout { get; set; }
        protected StackLayout ProfilePictureLayout { get; set; }

        protected FormsLabel nameLabel { get; set; }
        protected FormsLabel emailLegendLabel { get; set; }
        protected FormsLabel changePasswordLabel { get; set; }
        protected FormsLabel urlLabel { get; set; }

        /// <summary>
        /// Builds the whole view tree and assigns it to Content, replacing the row and label
        /// properties; a second call would drop the bindings and gesture handlers attached to the
        /// old views.
        /// </summary>
        public void Layout()
        {
            var nameImage = GetSeparatorImage();
            var emailImage = GetSeparatorImage();
            var changePasswordImage = GetSeparatorImage();
            var urlImage = GetSeparatorImage();

            nameLabel = new FormsLabel() {
                Text = "User's Name",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Gray,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                YAlign = TextAlignment.Center
            };
            
            NameLayout = new StackLayout () {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness (15, 15, 15, 0),
                Children = { nameLabel }
            };

            emailLegendLabel = new FormsLabel() {
                Text = "test@example.com",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Gray,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                YAlign = TextAlignment.Center
            };
            
            EmailLayout = new StackLayout () {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness (15, 0, 15, 0),
                Children = { emailLegendLabel }
                
            };
            
            var profilePicture = new ImageCircle.Forms.Plugin.Abstractions.CircleImage {
                HeightRequest = 73, WidthRequest = 73};
            // The two-way binding keeps the avatar's image source and the view model's
            // AvatarSource in step in both directions.
            profilePicture.SetBinding(Image.SourceProperty, "AvatarSource", BindingMode.TwoWay);
            var changePictureText = new FormsLabel () {
                YAlign = TextAlignment.Center,
                XAlign = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = "Edit",
                Style = AppMasterStyle.ProfileFirstNameLabel
            };
            // End alignment places the avatar and its Edit caption at the right of the horizontal
            // row, beside the name and email column.
            ProfilePictureLayout = new StackLayout () {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness (15, 15, 15, 0),
                Children = { profilePicture, changePictureText }
            };
            
            urlLabel = new FormsLabel () {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Gray,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                YAlign = TextAlignment.Center
            };
            
            UrlLayout = new StackLayout () {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness (15, 0, 0, 0),
                Children = { urlLabel }
            };
            
            changePasswordLabel = new FormsLabel () {
                Text = "Change Password",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Gray,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40,
                YAlign = TextAlignment.Center
            };
            
            ChangePasswordLayout = new StackLayout () {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness (15, 0, 0, 0),
                Children = { changePasswordLabel }
            };

            // Name and email are stacked vertically, with a separator between them.
            var formTopSide = new StackLayout {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    NameLayout,
                    nameImage,
                    EmailLayout,
                }
            };
            
            // Horizontal row: the name/email column on the left and the avatar block on the right.
            var formRightSide = new StackLayout {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = {
                    formTopSide,
                    ProfilePictureLayout
                }
            };
            
            // Outer column: the top row, then the url and change-password rows, each preceded by a
            // separator.
            var formBottomSide = new StackLayout {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    formRightSide,
                    emailImage,
                    UrlLayout,
                    urlImage,
                    ChangePasswordLayout,
                    changePasswordImage,
                }
                
            };

            Content = formBottomSide; 
        }

        /// <summary>
        /// Returns a new Image on each call because a view can have only one parent, so every
        /// separator needs its own instance. Height 1 with Aspect.Fill stretches the
        /// profile_separator asset into a thin line across the width.
        /// </summary>
        Image GetSeparatorImage()
        {
            var resSeperator = new Image() {
                Aspect = Aspect.Fill,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageSource.FromFile("profile_separator")
            };
            return resSeperator;
        }

    }
}
