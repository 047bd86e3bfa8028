/*
 * Exposes five navigation commands to a login screen, each created once in the constructor and
 * bound to a protected virtual action that a subclass can override. The agreement and privacy
 * pages are pushed on the INavigation passed in. The email sign-up page goes through
 * NavigationHelper instead, and both sign-in routes hand control to AppMain's handlers rather than
 * navigating here.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by the constructor. The agreement and privacy actions use it, but the sign-up
        /// action does not.
        /// </summary>
        INavigation Navigation;
        public LoginViewModel(INavigation navigation)
        {
            Navigation = navigation;

            GoToSignupWithEmailPage = new Command(GoToSignupWithEmailPageAction);
            GoToSigninPage = new Command(GoToSiginPageAction);
            GoToAgreementPage = new Command(GoToAgreementPageAction);
            GoToPrivacyPolicyPage = new Command(GoToPrivacyPolicyPageAction);
            SigninWithFacebookCommand = new Command(SigninWithFacebookAction);
        }

        protected Command _SignupWithFacebookCommand;
        public Command SigninWithFacebookCommand
        {
            get { return _SignupWithFacebookCommand; }
            // The string passed to OnPropertyChanged must equal the property name, or bound views
            // will not pick up a replaced command.
            set { _SignupWithFacebookCommand = value;  OnPropertyChanged("SigninWithFacebookCommand"); }
        }

        protected Command _goToSignupWithEmailPage;
        public Command GoToSignupWithEmailPage
        {
            get { return _goToSignupWithEmailPage; }
            set { _goToSignupWithEmailPage = value; OnPropertyChanged("GoToSignupWithEmailPage"); }
        }

        protected Command _goToSigninPage;
        public Command GoToSigninPage
        {
            get { return _goToSigninPage; }
            set { _goToSigninPage = value; OnPropertyChanged("GoToSigninPage"); }
        }

        protected Command _goToAgreement;
        public Command GoToAgreementPage
        {
            get { return _goToAgreement; }
            set { _goToAgreement = value; OnPropertyChanged("GoToAgreementPage"); }
        }

        protected Command _goToPrivacyPolicyPage;
        public Command GoToPrivacyPolicyPage
        {
            get { return _goToPrivacyPolicyPage; }
            set { _goToPrivacyPolicyPage = value; OnPropertyChanged("GoToPrivacyPolicyPage"); }
        }

        protected virtual async void GoToSignupWithEmailPageAction()
        {
            await NavigationHelper.PushAsync(new SignUpPage());
        }

        /// <summary>
        /// AppMain wires the sign-in page's OnLogIn to the login and pushes it.
        /// </summary>
        protected virtual void GoToSiginPageAction()
        {
            AppMain.HandleYBMLoginPickedUp(this, System.EventArgs.Empty);
        }

        protected virtual async void GoToAgreementPageAction()
        {
            await Navigation.PushAsync(new AgreementPage());
        }

        protected virtual async void GoToPrivacyPolicyPageAction()
        {
            await Navigation.PushAsync(new PrivacyPolicyPage());
        }

        protected virtual void SigninWithFacebookAction()
        {
            // Unlike the sign-in action, which passes this view model as sender, this call passes
            // a null sender, so the handler cannot rely on knowing its caller.
            AppMain.HandleFacebookLoginPickedUp(null, new System.EventArgs());
        }

    }
}
