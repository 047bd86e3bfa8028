/*
 * Backs a profile editing screen. The constructor copies the name and link from the given customer
 * view model and the email from the shared AppMain.Customer into bindable properties, picks an
 * avatar image, and wires four commands to the edit handlers. Each handler shows a HUD, validates
 * where it does, writes the edited fields into AppMain.Customer, and sends that object through
 * CustomerProxy.UpdateAsync. On success it copies the server result back and pops the detail page.
 * Setting FromFile to a path starts the avatar chain of resize, upload, photo record and customer
 * update; all handlers are async void, so callers cannot await them.
 */
using System;
using System.IO;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using NorneRix.Framework;
using Xamarin.Forms;


namespace NorneRix.App
{
	public class ProfileViewModel : BaseViewModel
	{
		ImageSource _AvatarSource;


		CustomerViewModel _CustomerViewModel;
		String _Email;
		String _Followers;
		String _Name;
		String _FirstName;
		String _LastName;
		String _Website;



		public ProfileViewModel (CustomerViewModel customerViewModel)
		{
			CustomerViewModel = customerViewModel;

			// A missing Customer or Avatar, or a null, empty or whitespace URL, falls back to the
			// bundled blank image; otherwise an 80 dp sized URL is requested from the avatar.
			if (String.IsNullOrWhiteSpace (CustomerViewModel.Customer?.Avatar?.Url)) {

				AvatarSource = ImageSource.FromFile ("profile_blankimage.png");

			} else {

				AvatarSource = ImageSource.FromUri (new Uri (CustomerViewModel.Customer.Avatar.GenerateUrl (sizeInDp: 80)));

			}

			Name = CustomerViewModel.Customer?.Name;
			Website = CustomerViewModel.Customer?.Link;


			FirstName = CustomerViewModel.Customer?.FirstName;
			LastName = CustomerViewModel.Customer?.LastName;
			// Unlike the fields above, Email is read from AppMain.Customer without a null check,
			// so AppMain.Customer must be set before this view model is built.
			Email = AppMain.Customer.EMail;

			ChangePasswordCommand = new Command (ChangePassword);
			ChangeLinkCommand = new Command (ChangeLink);
			ChangeNameCommand = new Command (ChangeName);
			ChangeEmailCommand = new Command (ChangeEmail);
		}
		/// <summary>
		/// This property is write-only. A non-blank path starts UploadPictureAsync without awaiting
		/// it, so the setter returns before the upload finishes; null or blank values are ignored.
		/// </summary>
		public string FromFile
		{
			set 
			{ 
				if(!string.IsNullOrWhiteSpace(value))
				{
					UploadPictureAsync(value);
				}
			}
		}
		public ImageSource AvatarSource
		{
			get
			{
				return _AvatarSource;
			}
			set
			{
				_AvatarSource = value;
				OnPropertyChanged ("AvatarSource");
			}
		}
		public CustomerViewModel CustomerViewModel {
			get { return _CustomerViewModel; }
			// Raises notifications for Name, Email and Website without assigning them; the
			// constructor fills those fields after this setter runs.
			protected set
			{ 
				_CustomerViewModel = value;

				OnPropertyChanged ("Name");
				OnPropertyChanged ("Email");
				OnPropertyChanged ("Website");
			}
		}
		/// <summary>
		/// Re-raises the AvatarSource notification without changing the value, so bindings read the
		/// current image again.
		/// </summary>
		public void Refresh()
		{
			OnPropertyChanged ("AvatarSource");
		}

		public bool Saved
		{
			get;
			set;
		}
		public String Email {
			get { return this._Email; }
			set { 
				this._Email = value;
				OnPropertyChanged ("Email");
			}
		}



		public String Followers {
			get { return this._Followers; }
			set { 
				this._Followers = value;
				OnPropertyChanged ("Followers");
			}
		}

		public String Name {
			get { return this._Name; }
			set { 
				this._Name = value;
				OnPropertyChanged ("Name");
			}
		}

		public String FirstName {
			get { return this._FirstName; }
			set {
				this._FirstName = value;
				OnPropertyChanged ("FirstName");
			}
		}

		public String LastName {
			get { return this._LastName; }
			set { 
				this._LastName = value;
				OnPropertyChanged ("LastName");
			}
		}

		public String Website {
			get { return this._Website; }
			set { 
				this._Website = value;
				OnPropertyChanged ("Website");
				// Also raises WebsiteLabel, because that label is derived from _Website.
				OnPropertyChanged ("WebsiteLabel");
			}
		}

		public String WebsiteLabel
		{
			get{
				// Null or "" shows the prompt text; a whitespace-only link is not empty and is
				// shown as is.
				return String.IsNullOrEmpty(_Website) ? "Edit your website link" : _Website;
			}
		}

		protected Command _changeEmailCommand;
		public Command ChangeEmailCommand
		{
			get { return _changeEmailCommand; }
			set
			{
				_changeEmailCommand = value;
				OnPropertyChanged ("ChangeEmailCommand");
			}
		}
		protected Command _changeNameCommand;
		public Command ChangeNameCommand
		{
			get { return _changeNameCommand; }
			set
			{
				_changeNameCommand = value;
				OnPropertyChanged ("ChangeNameCommand");
			}
		}
		/// <summary>
		/// NewPassword, CurrentPassword and CurrentPasswordConfirm are bound inputs read by
		/// ChangePassword and cleared after a successful change.
		/// </summary>
		protected string _newPassword;
		public string NewPassword
		{
			get { return _newPassword; }
			set
			{
				_newPassword = value;
				OnPropertyChanged ("NewPassword");
			}
		}

		protected string _currentPassword;
		public string CurrentPassword
		{
			get { return _currentPassword; }
			set
			{
				_currentPassword = value;
				OnPropertyChanged ("CurrentPassword");
			}
		}

		protected string _currentPasswordConfirm;
		public string CurrentPasswordConfirm
		{
			get { return _currentPasswordConfirm; }
			set
			{
				_currentPasswordConfirm = value;
				OnPropertyChanged ("CurrentPasswordConfirm");
			}
		}
		protected Command _changePasswordCommand;
		public Command ChangePasswordCommand
		{
			get { return _changePasswordCommand; }
			set
			{
				_changePasswordCommand = value;
				OnPropertyChanged ("ChangePasswordCommand");
			}
		}
		protected Command _changeLinkCommand;
		public Command ChangeLinkCommand
		{
			get { return _changeLinkCommand; }
			set
			{
				_changeLinkCommand = value;
				OnPropertyChanged ("ChangeLinkCommand");
			}
		}

		public async virtual void ChangePassword()
		{
			IHudService hudService = DependencyService.Get<IHudService>();
			hudService.ShowHud("Loading...");

			// A temporary Customer only carries the email and the typed current password to the
			// validator; PasswordHash receives the typed text as is.
			Customer userToChange = new Customer ();
			userToChange.EMail = this.Email;

			userToChange.PasswordHash = this.CurrentPassword;
			
			// Validation runs before any network call. On failure the HUD is hidden, the message
			// is shown, the result is logged under the SignUpInvalidInput event, and nothing is
			// sent.
			var _validationResult = CustomerValidator.ValidateChangePassword (userToChange, this.NewPassword, this.CurrentPasswordConfirm);
			if (!_validationResult.IsValid)
			{
				hudService.HideHud ();
				AppMain.ShowInvalidInput (_validationResult.Message);
				EventLogHelper.Log (Events.SignUpInvalidInput, _validationResult);
				return;
			}

			string oldPassword= this.CurrentPassword;
			string newPassword = this.NewPassword;

			Response response = await MembershipProxy.ChangePasswordAsync(oldPassword, newPassword);
			// The HUD is hidden before the outcome is checked, so both branches leave it closed.
			hudService.HideHud ();

			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning ("MembershipProxy.ChangePasswordAsync", response);
				AppMain.HandleBackendResponse (response.Meta);
				return;
			}

			// The inputs are cleared only after success, so after a backend failure the typed
			// values stay for a retry.
			this.CurrentPassword = string.Empty;
			this.NewPassword = string.Empty;
			this.CurrentPasswordConfirm = string.Empty;

			await NavigationHelper.PopDetailPageAsync ();
		}

		public async virtual void ChangeEmail()
		{
			IHudService hudService = DependencyService.Get<IHudService>();
			hudService.ShowHud("Loading...");

			// "!= false" is equivalent to IsValid being true. A valid address goes to the server;
			// an invalid one shows a message and resets Email to the stored address.
			if (Validator.ValidateEmail (this.Email).IsValid != false) 
			{
				string oldEmail = AppMain.Customer.EMail;
				// The shared customer is changed before the call because the whole object is sent.
				// oldEmail keeps the previous address for the rollback below.
				AppMain.Customer.EMail = this.Email;
				Customer cus = AppMain.Customer;
				Response<Customer> response = await CustomerProxy.UpdateAsync(cus);

				// On failure the stored address is restored (and shown), the HUD is hidden, the
				// backend response is reported and the page stays open.
				if (!response.IsSuccessStatusCode)
				{
					AppMain.Customer.EMail = oldEmail;
					this.Email = oldEmail;
					hudService.HideHud ();
					AppMain.HandleBackendResponse (response.Meta);
					return;
				}
				// After success the stored address is replaced with the value returned by the
				// server.
				AppMain.Customer.EMail = response.Result.EMail;
			}
			else 
			{
				AppMain.ShowMessage ("Error", "Please input vaild email address","OK");
				this.Email = AppMain.Customer.EMail;
			}

			// Both the success path and the invalid-address path reach this point, so the page
			// closes in either case.
			hudService.HideHud ();
			await NavigationHelper.PopDetailPageAsync ();

		}

		protected async virtual void ChangeLink()
		{
			IHudService hudService = DependencyService.Get<IHudService>();
			hudService.ShowHud("Loading...");

			// Follows the same pattern as ChangeEmail but without validation. On failure the link
			// in AppMain.Customer is restored, while the Website property keeps the edited text
			// and no message is shown.
			string oldLink = AppMain.Customer.Link;
			AppMain.Customer.Link = this.Website;
			Customer cus = AppMain.Customer;
			Response<Customer> response = await CustomerProxy.UpdateAsync(cus);

			if (!response.IsSuccessStatusCode)
			{
				AppMain.Customer.Link = oldLink;
				hudService.HideHud ();
				return;
			}
			// The returned link is written to CustomerViewModel.Customer; AppMain.Customer already
			// holds the value that was sent.
			CustomerViewModel.Customer.Link = response.Result.Link;

			hudService.HideHud ();

			await NavigationHelper.PopDetailPageAsync ();
		}
		protected async virtual void ChangeName()
		{
			IHudService hudService = DependencyService.Get<IHudService> ();
			hudService.ShowHud ("Loading...");

			//slice name to firstname and lastnam
			string oldFirstname = CustomerViewModel.Customer?.FirstName;
			string oldLastname = CustomerViewModel.Customer?.LastName;
			// Name is rebuilt from the bound parts joined by one space. For example, "Ana" and
			// "Lee" give "Ana Lee", which the split turns into two pieces.
			Name = FirstName + " " + LastName;
			string[] slicedName = string.IsNullOrWhiteSpace(Name) ? null : Name.Split(new string[]{" "},StringSplitOptions.None);

			var _validationResult = Validator.ValidateFirstName (FirstName);
			if(!_validationResult.IsValid)
			{
				AppMain.ShowInvalidInput (_validationResult.Message);
				EventLogHelper.Log (Events.SignUpInvalidInput, _validationResult);

				hudService.HideHud ();
				// The bound fields are reset from the CustomerViewModel values captured before the
				// edit, and Name is rebuilt in the same way.
				FirstName = oldFirstname;
				LastName = oldLastname;
				Name = FirstName + " " + LastName;
				return;
			}

			// With more than one piece, LastName becomes everything after FirstName and one space.
			// For example, "Ana" and "de Lee" give Name "Ana de Lee", and Substring(4) returns "de
			// Lee". An empty last name gives "Ana ", which splits into two pieces, and
			// Substring(4) returns "", which is then checked by ValidateLastName.
			if(slicedName.Length > 1)
			{
				LastName = Name.Substring (FirstName.Length+1);
				_validationResult = Validator.ValidateLastName (LastName);
				if(!_validationResult.IsValid)
				{
					AppMain.ShowInvalidInput (_validationResult.Message);
					EventLogHelper.Log (Events.SignUpInvalidInput, _validationResult);
					hudService.HideHud ();

					FirstName = oldFirstname;
					LastName = oldLastname;
					Name = FirstName + " " + LastName;
					return;
				}
			}


			// AppMain.Customer is changed before the update call and restored when the backend
			// rejects the new values. CustomerViewModel.Customer is only updated from the
			// server result.
			string storedFirstname = AppMain.Customer.FirstName;
			string storedLastname = AppMain.Customer.LastName;
			AppMain.Customer.FirstName = FirstName;
			AppMain.Customer.LastName = LastName;
			Customer cus = AppMain.Customer;
			Response<Customer> response = await CustomerProxy.UpdateAsync(cus);

			if (!response.IsSuccessStatusCode)
			{
				AppMain.Customer.FirstName = storedFirstname;
				AppMain.Customer.LastName = storedLastname;
				hudService.HideHud ();
				return;
			}
			// On success all three name fields of CustomerViewModel.Customer are taken from the
			// server result.
			CustomerViewModel.Customer.FirstName = response.Result.FirstName;
			CustomerViewModel.Customer.LastName = response.Result.LastName;
			CustomerViewModel.Customer.Name = response.Result.Name;

			// success update customer information
			hudService.HideHud ();

			await NavigationHelper.PopDetailPageAsync ();
		}
		// Upload profile picture
		protected async void UploadPictureAsync(string path)
		{
			IHudService hudService = DependencyService.Get<IHudService>();
			hudService.ShowHud("Loading...");

			// The whole file is read into memory and resized to 100x100 by the platform service. A
			// null result skips the network steps and only hides the HUD.
			byte[] data = System.IO.File.ReadAllBytes(path);
			byte[] res = DependencyService.Get<IImageResizer> ().ResizeImage (data, 100, 100);

			// A fresh GUID string names the upload. It is later set as the Photo's UploadId, which
			// ties the photo record to the uploaded bytes.
			string fileCode = Guid.NewGuid ().ToString();

			if (res != null) {
				Response responseUpload = await UploadProxy.CreateAsync (fileCode, 0, res);

				if (!responseUpload.IsSuccessStatusCode) {
					EventLogHelper.ProxyFailedWarning ("UploadProxy.CreateAsync", responseUpload);
					AppMain.HandleBackendResponse (responseUpload.Meta);
					// This method is async void, so a failure hides the HUD and stops here
					// instead of throwing to the FromFile setter.
					hudService.HideHud ();
					return;
				}

				var pp = new NorneRix.DataObjects.Photo();
				pp.UploadId = fileCode;
				pp.Format = PhotoFormat.Jpeg;
				// The width and height match the 100x100 resize requested above.
				pp.Width = 100;
				pp.Height = 100;

				Response<Photo> photoResponse = await PhotoProxy.CreateAsync(pp);
				if (!photoResponse.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning ("CustomerProxy.CreateAsync", photoResponse);
				
					AppMain.HandleBackendResponse (photoResponse.Meta);

					hudService.HideHud ();
					return;

				}

				pp = photoResponse.Result;

				// The avatar references the created photo by its server-assigned Id, with the size
				// taken from the server result.
				AppMain.Customer.Avatar = new Content { ResourceId = pp.Id, Type = ContentType.Photo, Width = pp.Width, Height = pp.Height };

				Response<Customer> response = await CustomerProxy.UpdateAsync(AppMain.Customer);

				if (!response.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning ("CustomerProxy.UpdateAsync", response);

					AppMain.HandleBackendResponse (response.Meta);
					hudService.HideHud ();
					return;

				}
				// On success both the view model's avatar and the displayed image are updated,
				// using the same 80 dp URL form as the constructor.
				CustomerViewModel.Customer.Avatar = response.Result.Avatar;
				this.AvatarSource = ImageSource.FromUri(new Uri(response.Result.Avatar.GenerateUrl(sizeInDp: 80)));
			}
			hudService.HideHud ();
		}
	}
}
