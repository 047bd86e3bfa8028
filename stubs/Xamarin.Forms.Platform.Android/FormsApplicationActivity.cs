// Stands in for Xamarin.Forms.Platform.Android.FormsApplicationActivity: the activity that runs a
// Forms application. LoadApplication makes it the current application and shows its MainPage
// (and each one it is given later) through the activity's Platform. The activity's lifecycle is
// the application's: its first start starts it, a later start resumes it, a stop puts it to sleep.
// Back goes to the pages first (Platform.SendBackButtonPressed), and finishes the activity when
// they don't take it.
using System.ComponentModel;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity
	{
		Xamarin.Forms.Application application;
		bool restarted;

		// Where the application's pages show (none until an application is loaded).
		public Platform Platform { get; private set; }

		protected void LoadApplication (Xamarin.Forms.Application application)
		{
			if (application == null)
				throw new System.ArgumentNullException (nameof (application));
			this.application = application;
			Xamarin.Forms.Application.SetCurrentApplication (application);
			application.PropertyChanged += AppOnPropertyChanged;
			SetMainPage ();
		}

		void AppOnPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "MainPage")
				SetMainPage ();
		}

		void SetMainPage ()
		{
			if (Platform == null)
				Platform = new Platform (this, application);
			Platform.SetPage (application.MainPage);
		}

		public override void OnBackPressed ()
		{
			if (Platform != null && Platform.SendBackButtonPressed ())
				return;
			base.OnBackPressed ();
		}

		protected override void OnRestart ()
		{
			base.OnRestart ();
			restarted = true;
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (application == null)
				return;
			if (restarted)
				application.SendResume ();
			else
				application.SendStart ();
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			application?.SendSleep ();
		}

		protected override void OnDestroy ()
		{
			if (application != null)
				application.PropertyChanged -= AppOnPropertyChanged;
			Platform?.Dispose ();
			base.OnDestroy ();
		}
	}
}
