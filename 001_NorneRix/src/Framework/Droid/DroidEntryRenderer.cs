/*
 * Renders FormsEntry on Android, configuring the host window's soft input mode and the field's IME
 * action, background, font, hint colour, alignment and return key from the element when it is
 * attached. The element's OnShowKeyboard and OnChangeIme events are routed to ShowKeyboard and
 * ChangeIme, which act on the native control later. When SetImeToNext is on and CustomImeAction is
 * Email or Password, editor actions on the field send that message name through MessagingCenter
 * with this renderer as sender. Steps run in order, so ReturnKeyType can overwrite the IME option
 * set earlier.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Runtime;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using NorneRix.App.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FormsEntry), typeof(DroidEntryRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidEntryRenderer : EntryRenderer, IEntryMessages
    {
        private bool _inititialized;
        /// <summary>
        /// Holds the same object as Control, captured when a new element arrives; both names are
        /// used for the native field below.
        /// </summary>
        private EditText editText;

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged ( e );

            if (e.OldElement != null)
            {
            }

            if (e.NewElement != null)
            {                
                editText = Control;
                FormsEntry formsEditor = e.NewElement as FormsEntry;

                (Element as FormsEntry).OnShowKeyboard += DroidEntryRenderer_showKeyboard;
                (Element as FormsEntry).OnChangeIme += DroidEntryRenderer_changeIme;
                // Host Activity of the app.
                Activity activity = Xamarin.Forms.Forms.Context as Activity;
                
                // The mode is set on the whole activity window, not only on this field, so the
                // most recently attached entry decides how the window reacts to the keyboard. Any
                // value other than AdjustNothing or AdjustResize falls through to AdjustPan.
                if (formsEditor.KeyboardInputMode == SoftInputMode.AdjustNothing)
                {
                    activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustNothing);
                }
                else if (formsEditor.KeyboardInputMode == SoftInputMode.AdjustResize)
                {
                    activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
                }
                else
                {
                    activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustPan);
                }
                    
                if (formsEditor.SetImeToNext)
                {
                    Control.ImeOptions = Android.Views.InputMethods.ImeAction.Next;
                    Control.SetImeActionLabel("Next", Android.Views.InputMethods.ImeAction.Next);
                    // Only the Email and Password cases subscribe a handler. The handler fires on
                    // every editor action on the field, whatever action id the event reports.
                    switch (formsEditor.CustomImeAction)
                    {
                        case ImeAction.Email:

                            // Register for OnEditorAction events
                            editText.EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                                // Sent as IEntryMessages, so subscribers registered on that
                                // interface type under this message name receive it.
                                MessagingCenter.Send<IEntryMessages>(this, "Email");
                            };
                            break;

                        case ImeAction.Password:
                            // Register for OnEditorAction events
                            editText.EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                                MessagingCenter.Send<IEntryMessages>(this, "Password");
                            };
                            break;
                    }
                }

                if (formsEditor.HasBorder)
                {
                    // Replaces the field's current background with the app's border drawable
                    // resource.
                    editText.SetBackgroundResource(Resource.Drawable.table_border_shape);
                }

                // Font and hint colour are touched only when they are not Default, which leaves
                // the platform's defaults in place.
                if (formsEditor.Font != Font.Default)
                {
                    RendererHelper.SetTextViewFont(editText, formsEditor.Font);
                }

                if (formsEditor.PlaceholderColor != Color.Default)
                {
                    Control.SetHintTextColor(formsEditor.PlaceholderColor.ToAndroid());
                }

                // Start and End keep the text vertically centred. End also zeroes the left and
                // right padding while keeping top and bottom, so right-aligned text sits against
                // the edge.
                switch (formsEditor.XAlign)
                {
                    case Xamarin.Forms.TextAlignment.Start:
                        Control.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
                        break;
                    case Xamarin.Forms.TextAlignment.Center:
                        Control.Gravity = GravityFlags.Center;
                        break;
                    case Xamarin.Forms.TextAlignment.End:
                        Control.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
                        editText.SetPadding(0, editText.PaddingTop, 0, editText.PaddingBottom);
                        break;
                }

                // This runs after the SetImeToNext block, so Done replaces a Next option set
                // there. Other ReturnKeyType values leave ImeOptions unchanged.
                if (formsEditor.ReturnKeyType == KeyboardType.Done)
                {
                    Control.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
                }
                else if (formsEditor.ReturnKeyType == KeyboardType.Next)
                {
                    Control.ImeOptions = Android.Views.InputMethods.ImeAction.Next;
                }
            }
        }        
        
        void DroidEntryRenderer_showKeyboard()
        {
            ShowKeyboard();
        }

        void DroidEntryRenderer_changeIme()
        {
            ChangeIme();
        }

        /// <summary>
        /// Switches the keyboard action to Next with the label "Next"; the Forms side triggers it
        /// through OnChangeIme.
        /// </summary>
        public void ChangeIme()
        {
            Control.ImeOptions = Android.Views.InputMethods.ImeAction.Next;
            Control.SetImeActionLabel("Next", Android.Views.InputMethods.ImeAction.Next);
        }

        public void ShowKeyboard()
        {
            // Posted to the main thread because the native view and the input manager must be used
            // on the UI thread, wherever the event was raised.
            Device.BeginInvokeOnMainThread(() =>
            {
                Control.RequestFocus();

                InputMethodManager manager = Control.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                // ShowSoftInput returns false when the request is not accepted, for example when
                // the view cannot take input focus yet; a forced ToggleSoftInput is then the
                // fallback.
                if (!manager.ShowSoftInput(Control, ShowFlags.Forced))
                {
                    manager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
                }
            });
        }
    }
}
