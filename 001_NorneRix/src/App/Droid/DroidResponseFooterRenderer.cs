/*
 * Renders the ResponseFooter element on Android with the Footer2 layout: the action text, the
 * comment and like counts with their icons, and details, join, comments and likes buttons that
 * execute the element's commands. OnElementChanged inflates the layout and runs Init once per
 * renderer, then applies every setter for each new element. OnElementPropertyChanged re-runs only
 * the setter whose property changed. Unlike the newsfeed footer, the action text is written
 * directly and coloured from ActionButtonColor.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NorneRix.App;
using NorneRix.App.Droid;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using NorneRix.Framework;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.ResponseFooter), typeof(NorneRix.App.Droid.DroidResponseFooterRenderer))]
namespace NorneRix.App.Droid
{
  public class DroidResponseFooterRenderer : ViewRenderer<ResponseFooter, Android.Views.View>
  {
    public DroidResponseFooterRenderer() {}

    TextView JoinText { get; set; }
    TextView CommentsText { get; set; }
    TextView LikesText { get; set; }
    LinearLayout DetailsButton { get; set; }
    LinearLayout JoinButton { get; set; }
    LinearLayout CommentsButton { get; set; }
    LinearLayout LikesButton { get; set; }
    ImageView CommentsImage { get; set; }
    ImageView LikesImage { get; set; }

    protected override void OnElementChanged(ElementChangedEventArgs<ResponseFooter> e)
    {
      base.OnElementChanged(e);

      // There is no exception handling here, so a failed inflation or view lookup propagates out
      // of OnElementChanged.
      if (Control == null) {
        var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
        var view = inflater.Inflate(Resource.Layout.Footer2, null);
        SetNativeControl(view);
        Init();
      }

      if (e.NewElement != null) {
        SetWidth ();
        SetHeight ();
        SetJoinRespondButtonText ();
        SetJoinRespondButtonColor ();
        SetCommentsCount ();
        SetLikesCount ();
        SetCommentIcon ();
        SetLikeIcon ();
      }
    }

    /// <summary>
    /// Detaches the click handlers from the native buttons before base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        DetailsButton.Click -= DetailsButton_Click;
        JoinButton.Click -= JoinButton_Click;
        CommentsButton.Click -= JoinButton_Click; 
        LikesButton.Click -= LikesButton_Click; 
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Must run after SetNativeControl because each lookup goes through Control. Each field
    /// assigned here is read by the setters and click handlers.
    /// </summary>
    void Init()
    {
      var lightFont = FontHelper.Instance.GetTypeface("AvenirNext-Medium");
      var regularFont = FontHelper.Instance.GetTypeface(AppMasterStyle.AppFontFamilyRegular);
      JoinText = Control.FindViewById<TextView>(Resource.Id.join_text);
      JoinText.Typeface = lightFont;

      CommentsText = Control.FindViewById<TextView>(Resource.Id.comments_text);
      CommentsText.Typeface = lightFont;
      LikesText = Control.FindViewById<TextView>(Resource.Id.likes_text);
      LikesText.Typeface = lightFont;

      DetailsButton = Control.FindViewById<LinearLayout>(Resource.Id.details_button);
      DetailsButton.Clickable = true;
      JoinButton = Control.FindViewById<LinearLayout>(Resource.Id.join_button);
      JoinButton.Clickable = true;
      CommentsButton = Control.FindViewById<LinearLayout>(Resource.Id.comments_button);
      CommentsButton.Clickable = true;
      LikesButton = Control.FindViewById<LinearLayout>(Resource.Id.likes_button);
      LikesButton.Clickable = true;

      CommentsImage = Control.FindViewById<ImageView>(Resource.Id.comments_image);
      LikesImage = Control.FindViewById<ImageView>(Resource.Id.likes_image);

      DetailsButton.Click += DetailsButton_Click;
      JoinButton.Click += JoinButton_Click;
      CommentsButton.Click += CommentsButton_Click;
      LikesButton.Click += LikesButton_Click;
    }

    void CommentsButton_Click (object sender, EventArgs e)
    {
      Element.CommentClickedAction.Execute (null);
    }

    void DetailsButton_Click (object sender, EventArgs e)
    {
      Element.MenuAction.Execute (null);
    }

    void LikesButton_Click (object sender, EventArgs e)
    {
      Element.LikesClickedAction.Execute (null);
    }

    void JoinButton_Click (object sender, EventArgs e)
    {
      Element.ActionButtonAction.Execute (null);
    }

    /// <summary>
    /// Width, Height, action text and colour, counts and icons each trigger only their own setter.
    /// Any other property change is ignored.
    /// </summary>
    protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      base.OnElementPropertyChanged(sender, e);

      if (e.PropertyName == VisualElement.WidthProperty.PropertyName) {
        SetWidth ();
      } else if (e.PropertyName == VisualElement.HeightProperty.PropertyName) {
        SetHeight ();
      } else if (e.PropertyName == ResponseFooter.ActionButtonTextProperty.PropertyName) {
        SetJoinRespondButtonText ();
      } else if (e.PropertyName == ResponseFooter.ActionButtonColorProperty.PropertyName) {
        SetJoinRespondButtonColor ();
      } else if (e.PropertyName == ResponseFooter.CommentCountProperty.PropertyName) {
        SetCommentsCount ();
      } else if (e.PropertyName == ResponseFooter.LikesCountProperty.PropertyName) {
        SetLikesCount ();
      } else if (e.PropertyName == ResponseFooter.CommentIconPathProperty.PropertyName) {
        SetCommentIcon ();
      } else if (e.PropertyName == ResponseFooter.LikesIconPathProperty.PropertyName) {
        SetLikeIcon ();
      }
    }

    /// <summary>
    /// Empty hook, called on attach and whenever Width changes.
    /// </summary>
    protected virtual void SetWidth()
    {
    }

    /// <summary>
    /// Empty hook, called on attach and whenever Height changes.
    /// </summary>
    protected virtual void SetHeight()
    {
    }

    protected virtual void SetJoinRespondButtonText()
    {
      JoinText.Text = Element.ActionButtonText;
    }

    protected virtual void SetJoinRespondButtonColor()
    {
      // ToAndroid converts the Xamarin.Forms colour to an Android colour for the text.
      JoinText.SetTextColor (Element.ActionButtonColor.ToAndroid ());
    }

    protected virtual void SetCommentsCount()
    {
      // Appending string.Empty turns the count into display text, so 3 becomes "3".
      CommentsText.Text = Element.CommentCount + string.Empty;
    }

    protected virtual void SetLikesCount()
    {
      LikesText.Text = Element.LikesCount;
    }

    protected virtual void SetCommentIcon()
    {
      // A name that matches no drawable resolves to id 0.
      int resID = Context.Resources.GetIdentifier(Element.CommentIconPath, "drawable", Context.PackageName);
      CommentsImage.SetImageResource (resID);
    }

    protected virtual void SetLikeIcon()
    {
      int resID = Context.Resources.GetIdentifier(Element.LikesIconPath, "drawable", Context.PackageName);
      LikesImage.SetImageResource (resID);
    }
  }
}
