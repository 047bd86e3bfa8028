/*
 * Connects the app to Facebook through the Facebook Android SDK: it logs users in with the
 * requested permission kind, reports the granted token or the failure to AppMain, shows the
 * requests dialog used for invites, and logs out. Login runs on the main thread and stores the
 * requested permission in a field that the success and error handlers read later, so that field is
 * set before the SDK is asked to log in. Invites return a task backed by a completion source
 * field, which OnComplete, the dialog listener, completes with true for a sent request and false
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Facebook;
using Xamarin.Facebook.Widget;
using Xamarin.Facebook.Login.Widget;
using Android.Content.PM;
using System.Net;
using Xamarin.Facebook.Share;
using Xamarin.Facebook.Share.Model;
using Xamarin.Facebook.Share.Widget;
using Gravity = Android.Views.GravityFlags;
using Xamarin.Facebook.Login;
using Android.Graphics.Drawables;
using Android.Provider;
using System.Collections;
using System.Text;
using Android.Views.InputMethods;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using XLabs.Forms.Controls;
using Xamarin;
using Xamarin.Facebook.Share.Internal;
using Java.IO;
using NorneRix.App.Utilities;
using NorneRix.Proxies.Facebook;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidFacebookService))]
namespace NorneRix.Framework.Droid
{
    public class DroidFacebookService : Java.Lang.Object, IFacebookService, WebDialog.IOnCompleteListener
    {
        /// <summary>
        /// Logs out only when a current access token exists; with none this does nothing.
        /// </summary>
        public void CloseAndClearTokenInformation ()
        {
            if (AccessToken.CurrentAccessToken != null) {
                LoginManager.Instance.LogOut ();
            }
        }

        private DataObjects.SocialNetworkPermission _requestedNetworkPermission;

        public void LoginToFacebook (DataObjects.SocialNetworkPermission permission)
        {
            Device.BeginInvokeOnMainThread (() => {
                // A token already held is logged out before the new permission is requested.
                if (AccessToken.CurrentAccessToken != null) {
                    CloseAndClearTokenInformation ();
                }
                _requestedNetworkPermission = permission;
                // A missing token counts as expired through the null-coalescing default, so with
                // no token the login branch runs; the else branch is reached only while a
                // non-expired token remains.
                if (AccessToken.CurrentAccessToken?.IsExpired ?? true) {
                    var handler = new FacebookCallback<LoginResult>() {
                        HandleSuccess = loginResult => {
                            HanldeOnLoginSuccess();
                        },
                        HandleCancel = () => {
                            HandleOnLoginError(null);
                        },
                        HandleError = loginError => {
                            HandleOnLoginError(loginError);
                        }
                    };
                    // Results reach these handlers through MainActivity.CallbackManager; a cancel
                    // goes down the error path with a null exception.
                    LoginManager.Instance.RegisterCallback (
                        App.Droid.MainActivity.CallbackManager, handler);

                    if(_requestedNetworkPermission == DataObjects.SocialNetworkPermission.Read) {
                        EventLogHelper.Log (Events.FacebookConnectReadSubmitted);
                        LoginManager.Instance.LogInWithReadPermissions (
                            Xamarin.Forms.Forms.Context as App.Droid.MainActivity,
                            new List<string> () { App.AppSettings.FacebookPermissions.Read });
                    }
                    else {
                        EventLogHelper.Log (Events.FacebookConnectWriteSubmitted);
                        LoginManager.Instance.LogInWithReadPermissions (
                            Xamarin.Forms.Forms.Context as App.Droid.MainActivity,
                            new List<string> () { App.AppSettings.FacebookPermissions.Write });
                    }
                }
                else {
                    if (AccessToken.CurrentAccessToken != null) {
                        CloseAndClearTokenInformation ();
                        HanldeOnLoginSuccess ();
                    }
                }
            });
        }

        void HanldeOnLoginSuccess()
        {
            // Copies the token string and converts the expiry to DateTime before passing both,
            // with the stored permission kind, to AppMain.
            var token = string.Copy (AccessToken.CurrentAccessToken.Token);
            var expiration = AccessToken.CurrentAccessToken.Expires.ToDateTime ();
            AppMain.HandleFacebookTokenGranted (_requestedNetworkPermission,
                token, expiration);
        }

        void HandleOnLoginError(FacebookException ex) {
            if (ex != null) {
                // The logged event depends on the stored permission kind and on whether the user
                // is already logged in, as chosen by FacebookHelper.
                EventLogHelper.Log (FacebookHelper.GetFacebookErrorEvent(
                    _requestedNetworkPermission, AppMain.IsLoggedIn), ex.ToString ());
            }
            else {
                EventLogHelper.Log (Events.FacebookLoginError, "No exception.");
            }
            var message = string.Format ("Facebook failed to log you in. Please, try again later.");
            Communication.Response response = new Communication.Response () {
                Message = message,
                StatusCode = HttpStatusCode.SeeOther,
                IsSuccessStatusCode = false
            };
            // The failure goes out as a response with SeeOther status and IsSuccessStatusCode
            // false; when RaiseOnNetworkLoggedIn returns true, a listener took it and no message
            // box is shown.
            if (AppMain.RaiseOnNetworkLoggedIn (response, null)) {
                return;
            }

            AppMain.ShowMessage ("Oops!", message, "Ok");   
        }

        /// <summary>
        /// Shows Facebook's requests dialog with the message and parameters; its answer comes to
        /// OnComplete, which completes the task.
        /// </summary>
        public Task<bool> ShowInviteDialogAsync (string message, IDictionary<string, string> inputParameters = null)
        {
            // Each call replaces the completion source, so OnComplete completes the task of the
            // most recent dialog; a null inputParameters just adds no extra keys.
            inviteDialogTaskCompletionSource = new TaskCompletionSource<bool> ();
            var parameters = new Bundle ();
            parameters.PutString ("message", message);
            foreach (var parameter in inputParameters ?? new Dictionary<string, string> ()) {
                parameters.PutString (parameter.Key, parameter.Value);
            }
            // The dialog is built and shown on the main thread with this object as its completion
            // listener.
            Device.BeginInvokeOnMainThread (() => {
                new WebDialog.RequestsDialogBuilder (Xamarin.Forms.Forms.Context, parameters)
                    .SetOnCompleteListener (this).Build ().Show ();
            });
            return inviteDialogTaskCompletionSource.Task;
        }

        /// <summary>
        /// Invites through the same request dialog, the team links as its parameters.
        /// </summary>
        public Task InviteToBetAsync (Dictionary<string, string> teamUrls)
        {
            // Passes a null message, so the message key is stored as null and the team link
            // dictionary supplies the other parameters.
            return ShowInviteDialogAsync (null, teamUrls);
        }

        public async Task<IEnumerable<IContact>> GetContacts ()
        {
            // Returns an empty list; no contacts are read from Facebook.
            var contacts = await Task.Run (() => {
                IEnumerable<IContact> _contacts = new List<IContact> ();
                return _contacts;
            });

            return contacts;
        }

        private TaskCompletionSource<bool> inviteDialogTaskCompletionSource;

        public void OnComplete (Bundle bundle, FacebookException facebookException)
        {
            Device.BeginInvokeOnMainThread (() => {
                bool cancelled = false;
                string result = null;
                if (facebookException != null) {
                    // && binds tighter than ||, so this matches a cancellation exception, or a
                    // service exception whose request error code is 4201.
                    if (facebookException is FacebookOperationCanceledException
                     || facebookException is FacebookServiceException
                     && ((FacebookServiceException)facebookException).RequestError
                                                                     .ErrorCode == 4201)//!!! The operation was cancelled by the user.
                    {    // User cancelled dialog
                        cancelled = true;
                    }
                    else
                    {
                        EventLogHelper.Log (Events.NewBetInviteFacebookFriendsError, facebookException.ToString());
                        // After the error box, result is still null and cancelled is false, so the
                        // final branch completes the task with false.
                        AppMain.ShowError ("The operation failed.");
                    }
                }
                else
                {
                    // A success bundle without a request key is treated as a cancel.
                    result = bundle.GetString ("request");
                    if (result != null)
                    {
                        EventLogHelper.Log (Events.InviteFacebookFriendsCompleted);
                    }
                    else
                    {
                        cancelled = true;
                    }
                }
                // A cancel logs the event and completes the invite task with false.
                if (cancelled)
                {
                    EventLogHelper.Log (Events.NewBetInviteFacebookFriendsCanceled);
                    inviteDialogTaskCompletionSource.SetResult (false);
                }
                else if (!string.IsNullOrEmpty (result))
                {
                    EventLogHelper.Log (Events.InviteFacebookFriendsCompleted);
                    inviteDialogTaskCompletionSource.SetResult (true);
                }
                else
                {
                    inviteDialogTaskCompletionSource.SetResult (false);
                }
            });
        }

        private TaskCompletionSource<string> photoPostTaskCompletionSource;

        public Task<string> PostWithPhotoAsync(string message, byte[] photoData, string tags = null)
        {
            return null;
        }
    }
}
