/*
 * Renders the NewsfeedFooter element on Android by inflating a native footer layout, finding its
 * child views once and copying element values into them. OnElementChanged inflates and wires the
 * views on the first call, then runs every setter for each newly attached element;
 * OnElementPropertyChanged re-runs only the setter that matches a changed property. Taps on the
 * native buttons and the author text execute the element's commands. When the action text is
 * "picker winner" and the view icon is off, a one-shot global-layout listener moves the join,
 * comments and likes controls after measurement and then unregisters itself.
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
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.NewsfeedFooter), typeof(NorneRix.App.Droid.AndroidNewsfeedFooterRenderer))]
namespace NorneRix.App.Droid
{
  public class AndroidNewsfeedFooterRenderer : ViewRenderer<NewsfeedFooter, Android.Views.View>, ViewTreeObserver.IOnGlobalLayoutListener
  {
    public AndroidNewsfeedFooterRenderer ()
    {
    }

    public Boolean IsLayoutSetted { get; set; }

    /// <summary>
    /// Called after the layout pass, so the sizes and positions read here are measured values.
    /// JoinButton is stretched so its right edge meets LikesButton's left edge.
    /// </summary>
    public void OnGlobalLayout ()
    {
      JoinButton.Layout (JoinButton.Left, JoinButton.Top, LikesButton.Left, JoinButton.Bottom);
      // Anchoring JoinText at left 0 makes its width equal to its old right edge. The next call
      // centres that width inside JoinButton: with a right edge of 90 and a JoinButton width of
      // 200, the text spans 55 to 145.
      JoinText.Layout (0, JoinText.Top, JoinText.Right, JoinText.Bottom);
      JoinText.Layout ((JoinButton.Width - JoinText.Width) / 2, JoinText.Top, (JoinButton.Width - JoinText.Width) / 2 + JoinText.Width, JoinText.Bottom);

      // Separators 3 and 4 are Invisible rather than Gone on this path, so they keep their
      // measured X, which the buttons reuse as target slots.
      CommentsButton.SetX (Separator3.GetX ());
      LikesButton.SetX (Separator4.GetX ());

      Separator2.SetX (Separator4.GetX ());
      Separator1.Visibility = ViewStates.Invisible;

      this.Invalidate ();
      // The listener is removed after its first run so the repositioning does not repeat on every
      // later layout pass. API 16 (JellyBean) introduced RemoveOnGlobalLayoutListener, and older
      // versions only have the deprecated RemoveGlobalOnLayoutListener.
      var vto = Control.ViewTreeObserver;
      if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean) {
        vto.RemoveOnGlobalLayoutListener (this);
      }
      else {
        vto.RemoveGlobalOnLayoutListener (this);
      }
    }

    /// <summary>
    /// Native child views resolved by id in Init. They stay null until Init has run, and every
    /// setter and handler reads them.
    /// </summary>
    ImageView CloseToolTipButton { get; set; }
    RelativeLayout ToolTipView { get; set; }
    TextView ToolTipText { get; set; }
    TextView ByText { get; set; }
    TextView ByUserText { get; set; }
    TextView ChallengedStatusText { get; set; }
    TextView JoinText { get; set; }
    TextView CommentsText { get; set; }
    TextView LikesText { get; set; }
    TextView ViewText { get; set; }
    LinearLayout DetailsButton { get; set; }
    LinearLayout JoinButton { get; set; }
    LinearLayout CommentsButton { get; set; }
    LinearLayout LikesButton { get; set; }
    LinearLayout ViewButton { get; set; }
    LinearLayout Separator1 { get; set; }
    LinearLayout Separator2 { get; set; }
    LinearLayout Separator3 { get; set; }
    LinearLayout Separator4 { get; set; }
    ImageView VerifiedBadge { get; set; }
    ImageView CommentsImage { get; set; }
    ImageView LikesImage { get; set; }

    /// <summary>
    /// Control is null only on the first call, so inflation and Init happen once per renderer. The
    /// setters run again for every new element.
    /// </summary>
    protected override void OnElementChanged(ElementChangedEventArgs<NewsfeedFooter> e)
    {
      base.OnElementChanged(e);

      if (Control == null) {
        // Any exception thrown while inflating or looking up views is caught here. The code after
        // the try block then runs without those views being set.
        try {
          var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
          var view = inflater.Inflate(Resource.Layout.Footer, null);
          SetNativeControl(view);

          Init();
        }
        catch {
          var view = new Android.Views.View(Context);
        }
      }

      if (e.NewElement != null) {
        // The tooltip's opacity comes from the bound NewsfeedItem. The step is skipped when the
        // binding context is not a BetVM or has no item.
        var betVM = Element.BindingContext as BetVM;
        var newsfeedItem = betVM == null ? null : betVM.NewsfeedItem;
        if (newsfeedItem != null) {
          ToolTipView.Animate ().Alpha (newsfeedItem.ShouldDisplayToolTip ? 1 : 0).SetDuration (10);
        }

        SetWidth ();
        SetHeight ();
        SetJoinRespondButtonText ();
        SetJoinRespondButtonColor ();
        SetAuthorText ();
        SetIsVerified();
        SetCommentsCount ();
        SetChallengedStatus();
        SetLikesCount ();
        SetCommentIcon ();
        SetLikeIcon ();
        SetActionButtonVisible();
        SetViewButtonVisibility();
      }
    }

    /// <summary>
    /// Works in three stages, and each later stage overrides the earlier ones. First ShowViewIcon
    /// or the "picker winner" text decides visibility, then header views force the view slot to
    /// Invisible. Last, inbox videos hide likes, comments, view and separators 3 and 4, and show
    /// only Details. This method runs only when an element is attached, not on property changes.
    /// </summary>
    void SetViewButtonVisibility()
    {
      if (Element.ShowViewIcon) {
        ViewButton.Visibility = ViewStates.Visible;
        ViewText.Visibility = ViewStates.Visible;
        Separator4.Visibility = ViewStates.Visible;
      } else {
        // A null ActionButtonText is treated as empty text here.
        var isViewVisible = (Element.ActionButtonText ?? string.Empty).ToLower() == "picker winner";
        // Invisible keeps the slot's space, which OnGlobalLayout reads through Separator4's X.
        // Gone removes the slot from the layout.
        ViewButton.Visibility = isViewVisible ? ViewStates.Invisible : ViewStates.Gone;
        ViewText.Visibility = isViewVisible ? ViewStates.Invisible : ViewStates.Gone;
        Separator4.Visibility = isViewVisible ? ViewStates.Invisible : ViewStates.Gone;

        // The layout listener is added only for non-header "picker winner" footers, which are the
        // only ones that OnGlobalLayout rearranges.
        if (isViewVisible && !Element.IsHeaderView) {
          var vto = Control.ViewTreeObserver;
          vto.AddOnGlobalLayoutListener(this);
        }
      }

      if (Element.IsHeaderView) {
        ViewButton.Visibility = ViewStates.Invisible;
        ViewText.Visibility = ViewStates.Invisible;
        Separator4.Visibility = ViewStates.Invisible;
      }

      if (Element.isInboxVideo) {
        ViewButton.Visibility = ViewStates.Invisible;
        Separator4.Visibility = ViewStates.Invisible;
        Separator3.Visibility = ViewStates.Invisible;
        LikesButton.Visibility = ViewStates.Invisible;
        CommentsButton.Visibility = ViewStates.Invisible;
        DetailsButton.Visibility = ViewStates.Visible;
      }
    }

    /// <summary>
    /// Detaches the click handlers that Init attached to the native views and clears the tooltip
    /// references before base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        CloseToolTipButton.Click -= CloseToolTipButton_Click;
        CloseToolTipButton = null;

        ToolTipView.Click -= CloseToolTipButton_Click;
        ToolTipView = null;

        DetailsButton.Click -= DetailsButton_Click;

        JoinButton.Click -= JoinButton_Click;
        CommentsButton.Click -= JoinButton_Click; 

        LikesButton.Click -= LikesButton_Click; 
        ByUserText.Click -= ByUserText_Click;

        ViewButton.Click -= ViewButton_Click;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Must run after SetNativeControl because every lookup goes through Control. Apart from the
    /// comments and likes images, each view found here is then dereferenced for a font, for
    /// clickability or for a handler. Two faces are loaded: the medium face for most texts and the
    /// app's regular family for ByText.
    /// </summary>
    void Init()
    {
      CloseToolTipButton = Control.FindViewById<ImageView> (Resource.Id.tooltip_close_button);
      CloseToolTipButton.Clickable = true;
      // The close icon and the whole tooltip both use the same handler, so a tap anywhere on the
      // tooltip fades it out.
      CloseToolTipButton.Click += CloseToolTipButton_Click;

      ToolTipView = Control.FindViewById<RelativeLayout>(Resource.Id.tooltip_view);
      ToolTipView.Clickable = true;
      ToolTipView.Click += CloseToolTipButton_Click;

      var lightFont = FontHelper.Instance.GetTypeface("AvenirNext-Medium");
      var regularFont = FontHelper.Instance.GetTypeface(AppMasterStyle.AppFontFamilyRegular);
      ToolTipText = Control.FindViewById<TextView>(Resource.Id.tooltip_text);
      ToolTipText.Typeface = lightFont;

      ByText = Control.FindViewById<TextView>(Resource.Id.by_text);
      ByText.Typeface = regularFont;
      ByUserText = Control.FindViewById<TextView>(Resource.Id.by_user_text);
      ByUserText.Typeface = lightFont;

      ChallengedStatusText = Control.FindViewById<TextView>(Resource.Id.challenged_status);
      ChallengedStatusText.Typeface = lightFont;
      ChallengedStatusText.Clickable = true;

      JoinText = Control.FindViewById<TextView>(Resource.Id.join_text);
      JoinText.Typeface = lightFont;
      CommentsText = Control.FindViewById<TextView>(Resource.Id.comments_text);
      CommentsText.Typeface = lightFont;
      LikesText = Control.FindViewById<TextView>(Resource.Id.likes_text);
      LikesText.Typeface = lightFont;
      ViewText = Control.FindViewById<TextView>(Resource.Id.view_text);
      ViewText.Typeface = lightFont;

      DetailsButton = Control.FindViewById<LinearLayout>(Resource.Id.details_button);
      DetailsButton.Clickable = true;
      JoinButton = Control.FindViewById<LinearLayout>(Resource.Id.join_button);
      JoinButton.Clickable = true;
      CommentsButton = Control.FindViewById<LinearLayout>(Resource.Id.comments_button);
      CommentsButton.Clickable = true;
      LikesButton = Control.FindViewById<LinearLayout>(Resource.Id.likes_button);
      LikesButton.Clickable = true;
      ViewButton = Control.FindViewById<LinearLayout>(Resource.Id.view_button);
      ViewButton.Clickable = true;

      VerifiedBadge = Control.FindViewById<ImageView>(Resource.Id.ic_verified);
      CommentsImage = Control.FindViewById<ImageView>(Resource.Id.comments_image);
      LikesImage = Control.FindViewById<ImageView>(Resource.Id.likes_image);
      Separator1 = Control.FindViewById<LinearLayout>(Resource.Id.separator_1);
      Separator2 = Control.FindViewById<LinearLayout>(Resource.Id.separator_2);
      Separator3 = Control.FindViewById<LinearLayout>(Resource.Id.separator_3);
      Separator4 = Control.FindViewById<LinearLayout>(Resource.Id.separator_4);

      DetailsButton.Click += DetailsButton_Click;
      JoinButton.Click += JoinButton_Click;
      CommentsButton.Click += CommentsButton_Click;
      LikesButton.Click += LikesButton_Click;
      ViewButton.Click += ViewButton_Click;
      ByUserText.Click += ByUserText_Click;
    }

    /// <summary>
    /// When no author command is bound, the tap is ignored.
    /// </summary>
    void ByUserText_Click(object sender, EventArgs e)
    {
      var command = Element.AuthorClickedAction;
      if (command == null) {
        return;
      }

      command.Execute(null);
    }

    void ViewButton_Click(object sender, EventArgs e)
    {
      if (Element.ViewButtonAction != null)
        Element.ViewButtonAction.Execute(null);
    }

    void CommentsButton_Click(object sender, EventArgs e)
    {
      Element.CommentClickedAction.Execute(null);
    }

    /// <summary>
    /// Restyles JoinText's border, fill and text colour from the touch action. A Down event gets
    /// the pressed fill, and any other action restores a transparent fill. The text "join" uses
    /// white text, and any other text uses the fixed colour. Only an Up event executes
    /// ActionButtonAction. The casts require JoinText's background to be a GradientDrawable.
    /// </summary>
    void JoinButton_Touch (object sender, Android.Views.View.TouchEventArgs e)
    {
      var borderColor = new Android.Graphics.Color();
      var backColor = new Android.Graphics.Color();

      var defaultTextColor = new Android.Graphics.Color();
      if (JoinText.Text.ToLower() == "join") {
        defaultTextColor = Android.Graphics.Color.White;
        if (e.Event.Action == MotionEventActions.Down) {
          borderColor = Android.Graphics.Color.ParseColor("#80000000");
          backColor = Android.Graphics.Color.ParseColor("#80000000");
        } else {
          borderColor = defaultTextColor;
          backColor = Android.Graphics.Color.Transparent; 
        }
      } else {
        defaultTextColor = Android.Graphics.Color.ParseColor("#00bf8f");
        if (e.Event.Action == MotionEventActions.Down) {
          borderColor = defaultTextColor;
          backColor = Android.Graphics.Color.ParseColor("#80000000");
        } else {
          borderColor = defaultTextColor;
          backColor = Android.Graphics.Color.Transparent; 
        }
      }
      (JoinText.Background as GradientDrawable).SetStroke(1, borderColor);
      (JoinText.Background as GradientDrawable).SetColor (backColor.ToArgb ());
      JoinText.SetTextColor (defaultTextColor);

      if (e.Event.Action == MotionEventActions.Up) {
        Element.ActionButtonAction.Execute (null);
      }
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
    /// Fades the tooltip out over 500 ms. Alpha 0 only hides it, so the view keeps its place in the
    /// layout.
    /// </summary>
    void CloseToolTipButton_Click(object sender, EventArgs e)
    {
      ToolTipView.Animate().Alpha(0).SetDuration(500); 
    }

    /// <summary>
    /// Only the setter that matches the changed property runs. ShowViewIcon, IsHeaderView,
    /// StatsVisible and ToolTipVisible are not listed, so their new values take effect only through
    /// another setter or the next element change.
    /// </summary>
    protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      base.OnElementPropertyChanged(sender, e);

      if (e.PropertyName == VisualElement.WidthProperty.PropertyName) {
        SetWidth();
      } else if (e.PropertyName == VisualElement.HeightProperty.PropertyName) {
        SetHeight();
      } else if (e.PropertyName == NewsfeedFooter.ActionButtonTextProperty.PropertyName) {
        SetJoinRespondButtonText();
      } else if (e.PropertyName == NewsfeedFooter.ActionButtonColorProperty.PropertyName) {
        SetJoinRespondButtonColor();
      } else if (e.PropertyName == NewsfeedFooter.AuthorProperty.PropertyName) {
        SetAuthorText ();
      } else if (e.PropertyName == NewsfeedFooter.IsVerifiedProperty.PropertyName) {
        SetIsVerified ();
      } else if (e.PropertyName == NewsfeedFooter.ChallengedStatusTextProperty.PropertyName) {
        SetChallengedStatus ();
      } else if (e.PropertyName == NewsfeedFooter.CommentCountProperty.PropertyName) {
        SetCommentsCount ();
      } else if (e.PropertyName == NewsfeedFooter.LikesCountProperty.PropertyName) {
        SetLikesCount ();
      } else if (e.PropertyName == NewsfeedFooter.CommentIconPathProperty.PropertyName) {
        SetCommentIcon ();
      } else if (e.PropertyName == NewsfeedFooter.LikesIconPathProperty.PropertyName) {
        SetLikeIcon ();
      } else if (e.PropertyName == NewsfeedFooter.ActionButtonVisibleProperty.PropertyName) {
        SetActionButtonVisible();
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

    /// <summary>
    /// For "picker winner", separators 1 and 2 keep whatever visibility they already had when the
    /// button is shown. Hiding uses Invisible, so the button's space stays reserved.
    /// </summary>
    protected virtual void SetActionButtonVisible()
    {
      if (Element.ActionButtonVisible) {
        if ((Element.ActionButtonText ?? string.Empty).ToLower() != "picker winner") {
          Separator1.Visibility = ViewStates.Visible;
          Separator2.Visibility = ViewStates.Visible;
        }
        JoinButton.Visibility = ViewStates.Visible;
      }
      else {
        Separator1.Visibility = ViewStates.Invisible;
        Separator2.Visibility = ViewStates.Invisible;
        JoinButton.Visibility = ViewStates.Invisible;
      }
    }

    /// <summary>
    /// Does not set JoinText's text. It toggles the tooltip from ToolTipVisible and then reapplies
    /// the button background.
    /// </summary>
    protected virtual void SetJoinRespondButtonText()
    {
      ToolTipView.Visibility = Element.ToolTipVisible ? ViewStates.Visible : ViewStates.Invisible;
      SetJoinRespondButtonColor();
    }

    /// <summary>
    /// Maps the lowercased action text to a pair of on and off drawable names. For example,
    /// "Respond" maps to channeldetailview_respond_btn_on and channeldetailview_respond_btn_off.
    /// Unrecognised or blank text leaves the current background as it is.
    /// </summary>
    protected virtual void SetJoinRespondButtonColor()
    {
      if (string.IsNullOrWhiteSpace (Element.ActionButtonText)) {
        return;
      }

      var btnText = Element.ActionButtonText.ToLower ();
      using (var sld = new StateListDrawable ()) {
        var onState = btnText == "join" ? "channeldetailview_join_btn_on" :
        btnText == "respond" ? "channeldetailview_respond_btn_on" :
        btnText == "picker winner" ? "channeldetailview_winner_btn_on" :
        btnText == "delete" ? "channeldetailview_delete_btn_on" : string.Empty;

        var offState = btnText == "join" ? "channeldetailview_join_btn_off" :
        btnText == "respond" ? "channeldetailview_respond_btn_off" :
        btnText == "picker winner" ? "channeldetailview_winner_btn_off" :
        btnText == "delete" ? "channeldetailview_delete_btn_off" : string.Empty;

        if (!string.IsNullOrWhiteSpace (onState) && !string.IsNullOrWhiteSpace (offState)) {
          int nameOn = getResourseId(onState, "drawable", Context.PackageName);
          int nameOff = getResourseId(offState, "drawable", Context.PackageName);

          // Pressed and focused states both use the "on" drawable. The empty state set matches
          // every state and is added last, because StateListDrawable picks the first entry that
          // matches.
          sld.AddState (new int[] { Android.Resource.Attribute.StatePressed }, Context.Resources.GetDrawable (nameOn));
          sld.AddState (new int[] { Android.Resource.Attribute.StateFocused }, Context.Resources.GetDrawable (nameOn));
          sld.AddState (new int[] { }, Context.Resources.GetDrawable (nameOff));
          JoinText.Background = sld;
        }
      }
    }

    protected virtual void SetAuthorText()
    {
      ByUserText.Text = Element.Author;
    }

    protected virtual void SetIsVerified()
    {
      // Gone removes the badge's space, so the neighbouring author text closes the gap.
      VerifiedBadge.Visibility = Element.IsVerified ? ViewStates.Visible : ViewStates.Gone;
    }

    protected virtual void SetChallengedStatus()
    {
      ChallengedStatusText.Text = Element.ChallengedStatusText;
      // Visibility follows StatsVisible, not whether the status text is empty.
      ChallengedStatusText.Visibility = Element.StatsVisible ? ViewStates.Visible : ViewStates.Gone;
    }

    protected virtual void SetCommentsCount()
    {
      // Appending string.Empty converts the count to text, so 12 becomes "12".
      CommentsText.Text = Element.CommentCount + string.Empty;
    }

    protected virtual void SetLikesCount()
    {
      LikesText.Text = Element.LikesCount;
    }

    protected virtual void SetCommentIcon()
    {
      // GetIdentifier resolves a drawable name to its resource id at runtime and returns 0 when no
      // drawable has that name.
      int resID = Context.Resources.GetIdentifier(Element.CommentIconPath, "drawable", Context.PackageName);
      CommentsImage.SetImageResource (resID);
    }

    protected virtual void SetLikeIcon()
    {
      int resID = Context.Resources.GetIdentifier(Element.LikesIconPath, "drawable", Context.PackageName);
      LikesImage.SetImageResource (resID);
    }

    /// <summary>
    /// Returns -1 only when the lookup throws, after writing the message to the console. A name
    /// that simply does not exist returns 0 without throwing.
    /// </summary>
    public int getResourseId (string pVariableName, string pResourcename, string pPackageName)
    {
      try {
        return Context.Resources.GetIdentifier (pVariableName, pResourcename, pPackageName);
      } catch (Exception e) {
        System.Console.WriteLine (e.Message);
        return -1;
      }
    }

  }
}
