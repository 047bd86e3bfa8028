/*
 * Hosts the Android side of a Xamarin.Forms app and wires platform services into it. OnCreate
 * copies a bundled video to local storage, registers for push, starts Insights and the Facebook
 * SDK, installs a certificate check and a screen-off receiver, loads the Forms app and then
 * follows any bet link in the launch intent. OnNewIntent follows such links again later.
 * OnBackPressed maps the back key onto NavigationHelper's modal and detail stacks.
 * OnActivityResult takes camera, gallery and video picker results: it copies photos upright into
 * temporary JPEGs and checks video length before handing each file to AppMain.MediaPicker
 * commands.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

using Challenged.Pages;

using ImageCircle.Forms.Plugin.Droid;

using PushSharp.Client;

using NorneRix.App.Droid.PageRenderers;
using NorneRix.App.Droid.Renderers;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;

using Xamarin;
using Xamarin.Facebook;
using Xamarin.Forms;
using Xamarin.Media;

using XLabs.Platform;

using Application = Android.App.Application;
using Debug = System.Diagnostics.Debug;
using File = Java.IO.File;
using Math = System.Math;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;
using Uri = Android.Net.Uri;

namespace NorneRix.App.Droid
{
    /// <summary>
    /// The activity is locked to portrait. Because screen size, orientation and keyboard changes
    /// are listed as handled here, Android does not recreate the activity for them, so OnCreate
    /// does not run again on those changes.
    /// </summary>
    [Activity(Label = "Challenge.Droid", Theme = "@style/ChallengedTheme", 
        ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class MainActivity : XLabs.Forms.XFormsApplicationDroid
    {
        /// <summary>
        /// Static so that code outside the activity can reach it. It is assigned in OnCreate, and
        /// OnActivityResult forwards results with request code 64206 to it.
        /// </summary>
        public static ICallbackManager CallbackManager;

        /// <summary>
        /// Flag to signal that IoC has been initialized.
        /// </summary>
        private static bool isIocInitialized;

        /// <summary>
        /// Copies the asset "backgroundvideo.mp4" to the path in AppMainOLD.BackgrounVideoSource,
        /// but only when no file exists there yet, so the copy happens once and later launches
        /// reuse it.
        /// </summary>
        public void CopyToLocal()
        {
            string path = AppMainOLD.BackgrounVideoSource;

            if (!System.IO.File.Exists(path))
            {
                System.IO.Stream inputStream = Assets.Open("backgroundvideo.mp4");
                System.IO.FileStream outputStream = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate);

                byte[] bytes = new byte[1024];
                const int len = 1024;

                int count;
                // Only the bytes actually read are written, so a final chunk shorter than 1024
                // bytes is copied exactly. A 2500-byte asset is written as 1024 + 1024 + 452.
                while ((count = inputStream.Read(bytes, 0, len)) > 0)
                {
                    outputStream.Write(bytes, 0, count);
                }
                outputStream.Flush();
                outputStream.Close();
                inputStream.Close();
            }
        }

        /// <summary>
        /// Gets or sets the current activity.
        /// </summary>
        public static Activity Activity
        {
            // Assigned in OnCreate to this activity, so it holds the most recently created
            // MainActivity.
            get;
            set;
        }

        /// <summary>
        /// On the first run this validates the device and manifest and then starts registration
        /// with the sender IDs. When the device is already registered, it stores the existing
        /// registration id in PushNotificationHelper as the token.
        /// </summary>
        internal static void RegisterForPush(Context context)
        {
            if (!PushClient.IsRegistered(context))
            {
                PushClient.CheckDevice(context);
                PushClient.CheckManifest(context);
                PushClient.Register(context, PushHandlerBroadcastReceiver.SENDER_IDS);
            }
            else
            {
                PushNotificationHelper.Instance.Token = PushClient.GetRegistrationId(context);

            }
        }

        /// <summary>
        /// Order matters here. Forms.Init must run before AppMain builds pages and LoadApplication
        /// receives them. The bet link is followed last, after the app and its navigation have been
        /// loaded.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Runs before the Forms app is loaded, so the video file is on disk by the time the
            // app starts.
            this.CopyToLocal();

            RegisterForPush(this);

            Insights.Initialize(AppSettings.XamarinInsightsId, this);
            FacebookSdk.SdkInitialize (this);
            CallbackManager = CallbackManagerFactory.Create ();
            Activity = this;
            // Adds a callback that accepts a server certificate only when SSL reported no policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback += CheckValidationResult;
            ScreenReceiver receiver = new ScreenReceiver();

            // The receiver is registered only for the screen-off broadcast.
            RegisterReceiver(receiver, new IntentFilter(Intent.ActionScreenOff));
            Forms.Init(this, bundle);
            AppMain.Init();
            // The delegate handed to LoadApp initializes the NORDEMEX helper; when it runs is
            // decided inside LoadApp.
            this.LoadApplication(AppMain.LoadApp(async () =>
            {
                NORDEMEX.SDK.Mobile.NORDEMEXHelper.Instance.Initialize();
            }));

            ImageCircleRenderer.Init();

            this.OpenLinkedBetIfPresent();

        }

        /// <summary>
        /// Runs when a new intent reaches the already running activity, so a bet link that arrives
        /// later is followed without recreating the activity.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            this.OpenLinkedBetIfPresent(intent);
        }

        /// <summary>
        /// With no argument it reads the launch intent. It acts only when the "bet_id" extra is
        /// present and not blank, even for key "T", which does not use the id. Any key other than
        /// "B" or "T" does nothing.
        /// </summary>
        private async void OpenLinkedBetIfPresent(Intent intent = null)
        {
            if (intent == null)
                intent = Intent;
            var betId = intent.GetStringExtra("bet_id");
            var key = intent.GetStringExtra("key");

            if (!string.IsNullOrWhiteSpace(betId))
            {
                if (key == "B")
                {
                    // If the bet cannot be fetched, the failure is logged and no page is opened.
                    Response<Bet> response = await BetProxy.GetAsync(betId);

                    if (!response.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", response, betId);
                        return;
                    }
                    BetVM betVM = new BetVM(response.Result);
                    ManageBetPage page = new ManageBetPage(betVM);

                    await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
                }
                else if (key == "T")
                {
                    // go to inbox page
                    InboxPage page = new InboxPage();
                    await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
                }
            }
        }

        /// <summary>
        /// Returns true only for SslPolicyErrors.None, so any name mismatch, chain error or missing
        /// certificate rejects the connection.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
          System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Wraps the unobserved task exception in a new exception whose message names its source,
        /// then writes it out through LogUnhandledException.
        /// </summary>
        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            var newExc = new Exception("TaskSchedulerOnUnobservedTaskException", unobservedTaskExceptionEventArgs.Exception);
            LogUnhandledException(newExc);
        }

        /// <summary>
        /// ExceptionObject is cast with "as", so a thrown object that is not an Exception gives a
        /// wrapper with a null inner exception.
        /// </summary>
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            var newExc = new Exception("CurrentDomainOnUnhandledException", unhandledExceptionEventArgs.ExceptionObject as Exception);
            LogUnhandledException(newExc);
        }


        /// <summary>
        /// Each call overwrites Fatal.log in the personal folder, so only the latest crash is kept.
        /// The same text also goes to the Android log under the tag "Crash Report". Any failure
        /// while logging is swallowed so that logging cannot throw.
        /// </summary>
        internal static void LogUnhandledException(Exception exception)
        {
            try
            {
                const string errorFileName = "Fatal.log";
                var libraryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                var errorFilePath = System.IO.Path.Combine(libraryPath, errorFileName);
                var errorMessage = String.Format("Time: {0}\r\nError: Unhandled Exception\r\n{1}",
                        DateTime.Now, exception);
                System.IO.File.WriteAllText(errorFilePath, errorMessage);
                Android.Util.Log.Error("Crash Report", errorMessage);
            }
            catch
            {
                // just suppress any error logging exceptions
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only into DEBUG
        /// builds. It shows the contents of Fatal.log if that file exists, and "Clear" deletes the
        /// file.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void DisplayCrashReport()
        {
            const string errorFileName = "Fatal.log";
            var libraryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var errorFilePath = System.IO.Path.Combine(libraryPath, errorFileName);

            if (!System.IO.File.Exists(errorFilePath))
                return;

            var errorText = System.IO.File.ReadAllText(errorFilePath);
            new AlertDialog.Builder(this)
                .SetPositiveButton("Clear", (sender, args) =>
                {
                    System.IO.File.Delete(errorFilePath);
                })
                .SetNegativeButton("Close", (sender, args) =>
                {
                    // User pressed Close.
                })
                .SetMessage(errorText)
                .SetTitle("Crash Report")
                .Show();
        }

        /// <summary>
        /// Any exception from the base menu preparation is swallowed, and true is returned so the
        /// menu is still shown.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            try
            {
                return base.OnPrepareOptionsMenu(menu);
            }
            catch (Exception ex)
            {
                return true;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            AppMain.Stop();
        }

        /// <summary>
        /// Hides the soft keyboard when the activity pauses. Any exception from the base call or
        /// from hiding the keyboard, such as when no view has focus, is swallowed.
        /// </summary>
        protected override void OnPause()
        {
            try
            {
                base.OnPause();
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Branch order matters: an open flyout closes first. With two modals and a detail stack of
        /// one, back goes to the news feed, or to the home screen when the news feed is already
        /// showing. Only the root modal with an empty detail stack also goes home. A modal over the
        /// main page, or over the root before sign-in (the tutorial), pops through NavigationHelper,
        /// and anything else falls through to the default behaviour.
        /// </summary>
        public override void OnBackPressed()
        {
            // Writes the modal, detail and root navigation counts to the console, in that order.
            System.Console.WriteLine("Page counter: " + NorneRix.Framework.NavigationHelper.ReturnCountModal().ToString() + " " + NorneRix.Framework.NavigationHelper.ReturnDetailCountNavigation().ToString() + " " + NorneRix.Framework.NavigationHelper.ReturnCountNavigation().ToString());

            // MainPage is checked for null here, but the later branches call MainPage members
            // without this guard.
            if (NavigationHelper.MainPage != null && NavigationHelper.MainPage.IsPresented)
            {
                NavigationHelper.MainPage.IsPresented = false;
            }
            else if (NavigationHelper.ReturnCountModal() == 2 && NavigationHelper.ReturnDetailCountNavigation() == 1
                )
            {
                if (NavigationHelper.MainPage.GetDetailPage() is NewsFeedPage)
                {
                    // An ActionMain intent with CategoryHome and NewTask brings up the launcher.
                    // This activity goes to the background but is not finished.
                    Intent i = new Intent(Intent.ActionMain);
                    i.AddCategory(Intent.CategoryHome);
                    i.SetFlags(ActivityFlags.NewTask);
                    StartActivity(i);
                }
                else
                {
                    // The returned task is not awaited, so back handling returns before the swap
                    // completes.
                    NavigationHelper.SetDetailPageAsync(PageId.NewsFeed, NavTransitionStyle.Swap);
                }
            }
            else
            if (NavigationHelper.ReturnCountModal() == 1 && NavigationHelper.ReturnDetailCountNavigation() < 0
                && NavigationHelper.ReturnCountNavigation() == 1
                )
            {
                Intent i = new Intent(Intent.ActionMain);
                i.AddCategory(Intent.CategoryHome);
                i.SetFlags(ActivityFlags.NewTask);
                StartActivity(i);
            }
            else if (NavigationHelper.ReturnCountModal() > (NavigationHelper.MainPage == null ? 1 : 2))
            {
                NavigationHelper.PopModalAsync();
            }
            else
            {
                base.OnBackPressed();
            } 
        }

        /// <summary>
        /// Results with request code 64206 go to the Facebook callback manager. Code 42 is a camera
        /// photo, code 43 a gallery image and code 44 a video. Codes 42 and 43 end in
        /// PictureTakenCommand or PictureSelectedCommand with a rotated temporary JPEG, and code 44
        /// ends in VideoSelectedCommand.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (NavigationHelper.RootPage.CurrentPage is SignUpPage)
            {
                 // Runs before the cancel check, so the signup video replays even when the picker
                 // was cancelled.
                 SignupViewModel.ReplayVideoCommand.Execute(null);
            }

            if (resultCode == Result.Canceled)
                return;

            // Shared by the main-thread block and the continuation below. For code 43, whichever
            // path sets it first handles the image, and the other path skips it.
            string imagePath = null;

            if (requestCode == 64206)
            {
                CallbackManager.OnActivityResult(requestCode, (int)resultCode, data);
                return;
            }

            if (resultCode == Result.Canceled)
                return;

            // Handles gallery images (code 43) on the UI thread. It first tries the
            // content-provider path and falls back to the media-file extra. A path that contains
            // "http" is downloaded before the image is rotated and selected.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (requestCode == 43)
                {
                    // for image selection just check get the path from the uri and invoke the command binding

                    Uri uri = (Uri) (data.GetParcelableExtra("MediaFile"));

                    try
                    {
                        // Returns null when the query gives no cursor, which sends control to the
                        // media-file fallback.
                        imagePath = GetPathToImage(uri);

                        if (imagePath == null)
                        {
                            MediaFile file = null;
                            try
                            {
                                file = await data.GetMediaFileExtraAsync(Xamarin.Forms.Forms.Context);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }

                            // The continuation below may have handled the file during the await.
                            if (!string.IsNullOrEmpty(imagePath))
                                return;
                            if (file != null)
                                imagePath = file.Path;
                        }
                        if (!string.IsNullOrEmpty(imagePath))
                        {
                            imagePath = IsUrl(imagePath);
                            if (!string.IsNullOrEmpty(imagePath))
                                RotateImage(imagePath, false);
                        }

                    }
                    catch (Exception ex)
                    {
                        // An empty value, like null, lets the continuation try the image again
                        // from its own media file.
                        imagePath = string.Empty;
                        Console.WriteLine(ex.Message);
                    }
                }
            });

            // The continuation runs on the UI thread through the current synchronization context.
            // Every result code that got this far, except 64206, reaches it, but only codes 42, 43
            // and 44 are acted on.
            data.GetMediaFileExtraAsync(this).ContinueWith(t =>
            {
                if (requestCode == 42)
                {
                    // Camera photos are always rotated and passed with isFromCamera set, so they
                    // go to PictureTakenCommand.
                    RotateImage(t.Result.Path, true);
                }
                else if (requestCode == 43)
                {
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        try
                        {
                            imagePath = IsUrl(t.Result.Path);
                            if (!string.IsNullOrEmpty(imagePath))
                                RotateImage(imagePath, false);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
                else if (requestCode == 44)
                {
                    int duration = new int();

                    Android.Media.MediaMetadataRetriever metriever = new Android.Media.MediaMetadataRetriever();
                    metriever.SetDataSource(t.Result.Path);

                    // Duration metadata is in milliseconds. The integer division below turns it
                    // into whole seconds, so "12500" becomes 12.
                    String value = metriever.ExtractMetadata(Android.Media.MetadataKey.Duration);
                    // Asks once more when the first query returns no value; a file without duration
                    // metadata then keeps a duration of 0.
                    if (value == null)
                    {
                        value = metriever.ExtractMetadata(Android.Media.MetadataKey.Duration);
                    }

                    if (value != null)
                    {
                        duration = Convert.ToInt32(value);
                        duration /= 1000;
                    }

                    // The limit is inclusive: a 30-second video passes a limit of 30, but 31
                    // seconds shows the alert and the video is not passed on.
                    if (Convert.ToDouble(duration) <= AndroidMediaPicker.VideoLengthAndroid)
                    {
                        AppMain.MediaPicker.VideoSelectedCommand.Execute(t.Result);
                    }
                    else
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle("Oops!!");
                        alert.SetMessage("The video length needs to be less than " + AndroidMediaPicker.VideoLengthAndroid + " Seconds");
                        alert.SetCancelable(false);
                        alert.SetPositiveButton("Ok", (senderAlert, args) =>
                        {
                        }
                        );
                        alert.Show();
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Turns the EXIF orientation tag into clockwise degrees. A missing tag is read as -1, and
        /// it or any other value, including mirrored orientations, gives 0.
        /// </summary>
        private int getNeededRotation(string filepath)
        {
            Android.Media.ExifInterface exif = new Android.Media.ExifInterface(filepath);

            var ori = (int)exif.GetAttributeInt(Android.Media.ExifInterface.TagOrientation, -1);
            int rotate = 0;
            switch (ori)
            {
                case (int)Android.Media.Orientation.Rotate90:
                    rotate = 90;
                    break;
                case (int)Android.Media.Orientation.Rotate180:
                    rotate = 180;
                    break;
                case (int)Android.Media.Orientation.Rotate270:
                    rotate = 270;
                    break;
                default:
                    rotate = 0;
                    break;
            }

            exif.Dispose();
            return rotate;
        }

        /// <summary>
        /// Asks the content provider for the Data column of the uri and reads the first row. It
        /// returns null only when the query gives no cursor.
        /// </summary>
        private string GetPathToImage(Uri uri)
        {
            string path = null;
            string[] projection = new[] { Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data };
            using (ICursor cursor = this.ManagedQuery(uri, projection, null, null, null))
            {
                if (cursor != null)
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(Android.Provider.MediaStore.Images.Media.InterfaceConsts.Data);
                    cursor.MoveToFirst();
                    path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }

        /// <summary>
        /// Decodes the file, turns it by its EXIF rotation and saves it at full JPEG quality into a
        /// temp file named after the current tick count. The file path is passed to the camera or
        /// selection command. Any failure to decode or rotate is swallowed, and then no command
        /// runs.
        /// </summary>
        private void RotateImage(string aImage, bool isFromCamera)
        {
            File photo = new File(aImage);

            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true,
                InSampleSize = 4,
                InPurgeable = true,
                InInputShareable = true
            };

            try
            {
                // With InJustDecodeBounds set, this call only fills OutWidth and OutHeight and
                // creates no bitmap.
                BitmapFactory.DecodeFile(photo.AbsolutePath, options);
                int originalWidth = options.OutWidth;
                int originalHeight = options.OutHeight;

                Matrix mtx = new Matrix();
                mtx.SetRotate(getNeededRotation(photo.AbsolutePath));

                options.InJustDecodeBounds = false;

                // The crop size comes from the first decode, which read the bounds with the same
                // InSampleSize 4, so it is the size of the bitmap decoded here (a 4000×3000 photo
                // gives 1000×750 both times) and the whole bitmap is turned.
                Bitmap rotatedBitmap = Bitmap.CreateBitmap(BitmapFactory.DecodeFile(photo.AbsolutePath, options), 0, 0, originalWidth, originalHeight, mtx, false);
                string path = System.IO.Path.GetTempPath();
                string fileloc = path + DateTime.Now.Ticks.ToString() + ".Jpeg";

                try
                {
                    System.IO.FileStream stream = new System.IO.FileStream(fileloc, System.IO.FileMode.Create);
                    rotatedBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                    stream.Close();

                    if (isFromCamera)
                    {
                        AppMain.MediaPicker.PictureTakenCommand.Execute(fileloc);
                    }
                    else {
                        AppMain.MediaPicker.PictureSelectedCommand.Execute(fileloc);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Any string containing "http" anywhere is treated as a link. It is downloaded into a temp
        /// JPEG, and that file's path is returned. Other strings are returned unchanged. Download
        /// errors reach the caller.
        /// </summary>
        private string IsUrl(string aImage)
        {
            bool isURL = false;
            if (aImage.Contains("http"))
            {
                isURL = true;
            }
            if (isURL)
            {
                string path = System.IO.Path.GetTempPath();
                string fileloc = path + DateTime.Now.Ticks.ToString() + ".Jpeg";

                System.Net.WebClient client = new System.Net.WebClient();
                Byte[] pictureData = client.DownloadData(aImage);
                System.IO.File.WriteAllBytes(fileloc, pictureData);

                if (System.IO.File.Exists(fileloc))
                {
                    return fileloc;
                }
            }
            return aImage;
        }

        /// <summary>
        /// Fetches the bet, logs a failed request and stops, and otherwise pushes a ManageBetPage
        /// built on a fresh BetVM from the fetched bet. The navigation call is not awaited.
        /// </summary>
        private static async void OpenBetViewPage(string betID)
        {
            Response<Bet> response = await BetProxy.GetAsync(betID);

            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", response, betID);
                return;
            }
            BetVM betVM = new BetVM(response.Result);
            ManageBetPage page = new ManageBetPage(new BetVM(betVM.Bet));

            NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
        }
    }
}
