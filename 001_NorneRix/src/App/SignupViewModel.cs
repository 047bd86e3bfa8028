/*
 * Drives a two-step signup flow in which the view binds to the name, email and password properties
 * and calls the commands created in the constructor. GoToSetEmailAndPassPageAction splits the full
 * name into first and last names, validates them, and pushes the email page with this same view
 * model, so both pages share one set of fields. SignupAction builds a Customer from those fields,
 * validates the email and password, and raises OnCreateProfile, which the constructor wires to
 * AppMain.HandleCreateCustomer. The photo commands get a picture from the MediaPicker service,
 * resize it to 100 by 100, expose it through fromFile, and store its path in
 * AppMain.ProfileImageData.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using NorneRix.Framework;
using NorneRix.DataObjects;
using NorneRix.DataFilters;
using NorneRix.Communication;
using NorneRix.Proxies;
using Xamarin.Forms;
using Xamarin.Media;



namespace NorneRix.App
{
	public class SignupViewModel : BaseViewModel
	{
		/// <summary>
		/// Raised with the new Customer once signup input passes validation; each constructed
		/// instance adds its own subscription.
		/// </summary>
		public event ItemHandler<Customer> OnCreateProfile;

		INavigation Navigation;
		Page _page;




		public SignupViewModel (INavigation navigation, Page page) : base ()
		{
			Navigation = navigation;
			_page = page;
			// Placeholder image that stays bound until a picture is picked or taken.
			_fromFile = ImageSource.FromFile("signinsignup_pic_circle_reference");

			AddImageCommand = new Command (AddImageAction);
			GoToSetEmailAndPassPageCommand = new Command (GoToSetEmailAndPassPageAction);
			SignupCommand = new Command (SignupAction);

			GoToAgreementPage = new Command (GoToAgreementPageAction);
			GoToPrivacyPolicyPage = new Command (GoToPrivacyPolicyPageAction);
			// ReplayVideoCommand is static, so each new instance replaces the command for every
			// instance.
			ReplayVideoCommand = new Command (ReplayBackgroundVideo);

			this.OnCreateProfile += AppMain.HandleCreateCustomer;
		}

		protected ImageSource _fromFile;
		public ImageSource fromFile {
			get { return this._fromFile; }
			set {
				this._fromFile = value;
				OnPropertyChanged("fromFile");
			}
		}

		protected string _firstName;
		public string FirstName {
			get { return _firstName; }
			set { _firstName = value; OnPropertyChanged ("FirstName"); }
		}

		protected string _lastName;
		public string LastName {
			get { return _lastName; }
			set { _lastName = value; OnPropertyChanged ("LastName"); }
		}

		protected string _name;
		public string Name {
			get { return _name; }
			set { _name = value; OnPropertyChanged ("Name"); }
		}

		protected string _email;
		public string Email {
			get { return _email; }
			set { _email = value; OnPropertyChanged ("Email"); }
		}

		protected string _password;
		public string Password {
			get { return _password; }
			set { _password = value; OnPropertyChanged ("Password"); }
		}

		protected string _Confirmpassword;
		public string Confirmpassword {
			get { return _Confirmpassword; }
			set { _Confirmpassword = value; OnPropertyChanged ("Confirmpassword"); }
		}

		protected Command _AddImageCommand;
		public Command AddImageCommand {
			get { return this._AddImageCommand; }
			set {
				this._AddImageCommand = value;
				OnPropertyChanged("AddImageCommand");
			}
		}

		protected Command _GoToSetEmailAndPassPageCommand;
		public Command GoToSetEmailAndPassPageCommand {
			get { return this._GoToSetEmailAndPassPageCommand; }
			set {
				this._GoToSetEmailAndPassPageCommand = value;
				OnPropertyChanged("GoToSetEmailAndPassPageCommand");
			}
		}

		protected Command _goToAgreement;
		public Command GoToAgreementPage {
			get { return this._goToAgreement; }
			set {
				this._goToAgreement = value;
				OnPropertyChanged ("GoToAgreementPage");
			}
		}
		protected Command _goToPrivacyPolicyPage;
		public Command GoToPrivacyPolicyPage {
			get { return this._goToPrivacyPolicyPage; }
			set {
				this._goToPrivacyPolicyPage = value;
				OnPropertyChanged ("GoToPrivacyPolicyPage");
			}
		}

		protected virtual async void AddImageAction()
		{
			// A null result or any label other than the two options, such as Cancel, does nothing.
			string action = await this._page.DisplayActionSheet ("Select Image Source", "Cancel", null, "Take Photo", "Camera Roll");
			if (action != null) {
				if (action.Equals ("Take Photo")) {
					addPhotomethod ("Take");
				} else if (action.Equals("Camera Roll")) {
					addPhotomethod ("Camera");
				}
			}
		}



		protected Command _signupCommand;
		public Command SignupCommand {
			get { return this._signupCommand; }
			set {
				this._signupCommand = value;
				OnPropertyChanged("SignupCommand");
			}
		}

		public virtual async void GoToSetEmailAndPassPageAction()
		{
			// Splits on single spaces without removing empty entries, so "Ana Maria Lee" gives
			// three parts; for a blank name str_arr is null and FirstName becomes null before
			// validation.
			string[] str_arr = string.IsNullOrWhiteSpace (Name) ? null : Name.Split (new string[]{ " " }, StringSplitOptions.None);

			FirstName = str_arr?.FirstOrDefault ();
			// Cleared first so a last name from an earlier, longer entry does not carry over.
			LastName = string.Empty;

			ValidationResult valResult = Validator.ValidateFirstName (FirstName);
			if (!valResult.IsValid) {
				AppMain.ShowInvalidInput (valResult.Message);
				EventLogHelper.Log (Events.SignUpInvalidInput, valResult);
				return;
			}

			if (str_arr.Length > 1) {
				// Process last name
				LastName = Name.Substring (FirstName.Length + 1);

				ValidationResult resLastName = Validator.ValidateLastName (LastName);

				if (!resLastName.IsValid) {
					AppMain.ShowInvalidInput (resLastName.Message);
					EventLogHelper.Log (Events.SignUpInvalidInput, resLastName);
					return;
				}
			}
				
			// The email page gets this instance, so Email, Password and the names collected so far
			// all feed SignupAction.
			await Navigation.PushAsync (new SignupEmailPage (this));
		}

		public virtual async void SignupAction()
		{
			// PasswordHash receives the entered text as is; HasPassword is false for a null, empty
			// or whitespace password.
			var customer = new Customer {
				FirstName = FirstName,
				LastName = LastName,
				EMail = Email,
				PasswordHash = Password,
				HasPassword = !string.IsNullOrWhiteSpace(Password)
			};


			// When no implementation is registered, CarrierCode stays unset and the country check
			// below is skipped.
			ITelephonyNetworkInfo info = DependencyService.Get<ITelephonyNetworkInfo> ();

			if (info != null) {
				customer.CarrierCode = info.GetCountryCode ();
			}


			var valResult = CustomerValidator.ValidateEmailAndPassword (customer, Confirmpassword);
			if (!valResult.IsValid) {
				AppMain.ShowInvalidInput (valResult.Message);
				EventLogHelper.Log (Events.SignUpInvalidInput, valResult);
				return;
			}

			// Copied once so the null check and the call use the same delegate, even inside the
			// deferred callback.
			var handler = this.OnCreateProfile;

			// For an unsupported carrier country, the profile is created only after the user
			// dismisses the info message, and the method returns so it is not also created below.
			if (customer.HasMobilePhone && customer.CarrierCode != null && !AppSettings.IsMobileSupported (customer.CarrierCode)) {
				AppMain.ShowInfo ("We are working hard to provide SMS capability for your country. Please be patient with us. Cheers!", (obj, args) =>
				{
					if (handler != null) {
						EventLogHelper.Log (Events.SignUpSubmitted, WithoutPassword (customer));
						handler (customer);
					}
				});
				return;
			}

			if (handler != null) {
				EventLogHelper.Log (Events.SignUpSubmitted, WithoutPassword (customer));

				// The handler runs on a thread pool task that is not awaited, so the method
				// returns before the profile is created.
				Task.Factory.StartNew (() => 
				{
					handler (customer);
				});
			}
		}

		/// <summary>
		/// Copy for the event log that leaves out PasswordHash, so the logged event does not carry
		/// the entered password.
		/// </summary>
		private static Customer WithoutPassword(Customer customer)
		{
			return new Customer {
				FirstName = customer.FirstName,
				LastName = customer.LastName,
				EMail = customer.EMail,
				HasPassword = customer.HasPassword,
				CarrierCode = customer.CarrierCode
			};
		}

		/// <summary>
		/// The outer task only queues the work, so reading, resizing and setting fromFile all
		/// happen on the main thread; the stream is made once and the same instance is returned to
		/// the image source.
		/// </summary>
		protected async void saveImge(MediaFile pictureItem, bool updateOrUpload)
		{
			await Task.Factory.StartNew(() =>
				{
					Device.BeginInvokeOnMainThread(()=>
				{
							byte[] imageAsBytes = System.IO.File.ReadAllBytes(pictureItem.Path);

							byte[] bImage = DependencyService.Get<IImageResizer>().ResizeImage(imageAsBytes, 100, 100);

							AppMain.ProfileImageData = pictureItem.Path;
							var jpgStream = new System.IO.MemoryStream(bImage);
							this.fromFile = ImageSource.FromStream(()=>jpgStream);
				});
				});


			
		}

		/// <summary>
		/// ProfileImageData is set at once, before the queued block reads the file, and exceptions
		/// inside that block are raised on the main thread rather than in this catch.
		/// </summary>
		protected async void saveImage(String pictureItem){
			try{
				Device.BeginInvokeOnMainThread(()=>
				{
					var path = pictureItem;
					byte[] imageAsBytes = System.IO.File.ReadAllBytes (path);
					var bImage = DependencyService.Get<IImageResizer> ().ResizeImage (imageAsBytes, 100, 100);
					var jpgstream = new System.IO.MemoryStream (bImage);

					fromFile = ImageSource.FromStream (() => jpgstream);
				});

				AppMain.ProfileImageData = pictureItem;

			}catch(AggregateException e){
				Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// The MediaFile overloads serve the iOS branch of Device.OnPlatform; the string overloads
		/// serve the Android branch.
		/// </summary>
		protected async void PictureTaken (MediaFile pictureItem)
		{
			saveImge(pictureItem, true);
		}

		protected void PictureTakenString (string pictureItem)
		{
			saveImage (pictureItem);
		}

		protected async void PictureSelected (MediaFile pictureItem)
		{
			saveImge(pictureItem, true);
		}

		protected void PictureSelectedString (string pictureItem)
		{
			saveImage (pictureItem);
		}

		public static Command ReplayVideoCommand;
		/// <summary>
		/// Rewinds the page's background player to zero and plays it, only when the page is a
		/// SignUpPage with a player.
		/// </summary>
		protected async void ReplayBackgroundVideo()
		{
			if (_page is SignUpPage) {

				var currentpage = _page as SignUpPage;

				if(currentpage.BackGroundPlayer != null) {
					currentpage.BackGroundPlayer.Position = new TimeSpan (0, 0, 0);
					currentpage.BackGroundPlayer.Play ();
				}
			}
		}

		protected async void addPhotomethod (string picture)
		{
			// Both result commands are set before TakePicture or SelectPicture is awaited, so the
			// callback is in place when a picture arrives.
			var MediaPicker = DependencyService.Get<MediaPicker> (); 

			if (picture == "Take")
			{
				MediaPicker.Directory = "Challenged";
				// A new GUID name per capture keeps each photo from overwriting an earlier one in
				// the same directory.
				MediaPicker.File = Guid.NewGuid().ToString() + ".jpg";
				MediaPicker.PictureTakenCommand = new Command((pic) => 
				{
					// The first action runs on iOS, where the picker passes a MediaFile; the
					// second runs on Android, where it passes a path string.
					Device.OnPlatform(() => 
					{
						PictureTaken(pic as MediaFile);
					},
						() => 
					{
						PictureTakenString((string)pic);
					});
				});
				await MediaPicker.TakePicture();
			}
			else if (picture == "Camera")
			{
				MediaPicker.PictureSelectedCommand = new Command((pic) => 
				{
					Device.OnPlatform(() => 
					{
						PictureSelected(pic as MediaFile);
					},
						() => 
					{
						PictureSelectedString((string)pic);
					});

				});
				await MediaPicker.SelectPicture();

			}
		}

		protected virtual async void GoToAgreementPageAction()
		{
			// Pushes the agreement page onto the same navigation stack as the signup pages.
			await Navigation.PushAsync (new AgreementPage ());
		}

		protected virtual async void GoToPrivacyPolicyPageAction()
		{
			await Navigation.PushAsync (new PrivacyPolicyPage ());
		}
	}
}
